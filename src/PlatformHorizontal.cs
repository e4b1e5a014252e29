/*
 * Records the local positions of children 1 and 2 as left and right targets while they are still
 * relative to the platform. It then detaches both markers to the scene root.
 */
using UnityEngine;

public class PlatformHorizontal : MonoBehaviour
{
    public bool isMoving = true;
    public float timer;
    public float holdTimer = 3;
    public bool is2 = true;
    public bool is1 = false;
    private GameObject leftMarker;
    private GameObject rightMarker;
    private Vector3 leftTarget;
    private Vector3 rightTarget;
    

    void Awake()
    {
        leftMarker = transform.GetChild(1).gameObject; //LEFT
        rightMarker = transform.GetChild(2).gameObject; //RIGHT
        leftTarget = leftMarker.transform.localPosition;
        rightTarget = rightMarker.transform.localPosition;
        leftMarker.transform.SetParent(null);
        rightMarker.transform.SetParent(null);
        print(leftTarget + "and" + rightTarget);

    }

    void Update()
     {
    }
}
