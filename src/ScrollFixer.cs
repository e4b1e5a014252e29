/*
 * Keeps a ScrollRect's scrollbar off its ends each frame: a value of 1 or more is pulled back to
 * 0.99, and 0 or less is raised to 0.01. Start picks the horizontal or vertical scrollbar once
 * from isVertical.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollFixer : MonoBehaviour
{
    public bool isVertical = false;
    private ScrollRect scrollRect;
    private Scrollbar scrollBar;
	void Start ()
	{
	    scrollRect = this.gameObject.GetComponent<ScrollRect>();

	    if (isVertical == false)
	    {
	        scrollBar = scrollRect.horizontalScrollbar;
	    }
	    else
	    {
            scrollBar = scrollRect.verticalScrollbar;
	    }
	}

    void Update()
    {
        if (scrollBar.value>=1)
        {
            scrollRect.enabled = false;
            scrollBar.value = 0.99f;
            scrollRect.enabled = true;
        }
        if (scrollBar.value <= 0)
        {
            scrollRect.enabled = false;
            scrollBar.value = 0.01f;
            scrollRect.enabled = true;
        }
    }
}
