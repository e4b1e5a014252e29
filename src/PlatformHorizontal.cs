using UnityEngine;

/// <summary>
/// Detaches its left and right markers so they stay put in world space.
/// </summary>
public class PlatformHorizontal : MonoBehaviour
{
    public bool isMoving = true;
    public float timer;
    public float holdTimer = 3;
    public bool is2 = true;
    public bool is1 = false;
    private GameObject obj1;
    private GameObject obj2;
    private Vector3 target1;
    private Vector3 target2;
    

    void Awake()
    {
        obj1 = transform.GetChild(1).gameObject; //LEFT
        obj2 = transform.GetChild(2).gameObject; //RIGHT
        target1 = obj1.transform.localPosition;
        target2 = obj2.transform.localPosition;
        obj1.transform.SetParent(null);
        obj2.transform.SetParent(null);
        print(target1 + "and" + target2);

    }

    void Update()
     {
    }
}
