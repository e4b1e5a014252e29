/*
 * Moves a platform back and forth between its starting local position and a marker child, pausing
 * holdTime seconds at each end. Awake fixes the two end coordinates on one axis. Update then runs
 * a three-flag cycle: move to the marker, hold, move back, and hold again.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    public float holdTime = 3f;
    public float Speed = 1f;
    private bool isMovingDown = true;
    private Vector3 startSpot;
    private Vector3 targetSpot;
    private float timer;

    private bool isMovingUp;
    private bool isHolding;
    private float CoordinateTarget;
    private float CoordinateStart;
    private bool isVertical = true;

    void Awake()
    {
        // Child 0 is the end marker. A local x of exactly 0 means it sits straight above or below,
        // so the platform moves on y; otherwise it moves on x.
        Transform target = transform.GetChild(0);
        if (target.transform.localPosition.x == 0)
        {
            isVertical = true;
        }
        else
        {
            isVertical = false;
        }
        // Detaching the marker stops it riding along with the platform. SetParent keeps the world
        // position, so reading its localPosition afterwards gives a value in the same parent space
        // as the platform's own localPosition.
        target.SetParent(transform.parent);
        startSpot = transform.localPosition;
        targetSpot = target.transform.localPosition;
        if (isVertical)
        {
            CoordinateStart = startSpot.y;
            CoordinateTarget = targetSpot.y;
        }
        else
        {
            CoordinateStart = startSpot.x;
            CoordinateTarget = targetSpot.x;
        }
        print(CoordinateStart+"_"+CoordinateTarget);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            print("Target: "+CoordinateTarget + " | Start: " + CoordinateStart + " | Current: " + transform.localPosition);
        }
        // Vertically the outward leg moves in -y and horizontally in +x, so the marker has to lie
        // below or to the right of the start. Each leg stops on the first frame past its end,
        // overshooting by at most one step, for example about 0.017 units at Speed 1 and 60 frames
        // a second. The hold that follows starts counting in that same frame.
        if (isVertical)
        {
            //down
            if (isMovingDown && ! isHolding)
            {
                if (transform.localPosition.y >= CoordinateTarget)
                {
                    transform.localPosition += new Vector3(0, -1)* Time.deltaTime*Speed;
                }
                else
                {
                    isMovingDown = false;
                    timer = 0f;
                    isHolding = true;
                    isMovingUp = true;
                }
            }
            //holdTime    
            if (isHolding)
            {
                timer += Time.deltaTime;
                if (timer >= holdTime)
                {
                    isHolding = false;
                }
            }
            //up
            if (isMovingUp && !isHolding)
            {
                if (transform.localPosition.y <= CoordinateStart)
                {
                    transform.localPosition += new Vector3(0, 1) * Time.deltaTime*Speed;
                }
                else
                {
                    isMovingUp = false;
                    timer = 0f;
                    isHolding = true;
                    isMovingDown = true;
                }
            }
        }
        else
        {
            //down
            if (isMovingDown && !isHolding)
            {
                if (transform.localPosition.x <= CoordinateTarget)
                {
                    transform.localPosition += new Vector3(1, 0) * Time.deltaTime * Speed;
                }
                else
                {
                    isMovingDown = false;
                    timer = 0f;
                    isHolding = true;
                    isMovingUp = true;
                }
            }
            //holdTime    
            if (isHolding)
            {
                timer += Time.deltaTime;
                if (timer >= holdTime)
                {
                    isHolding = false;
                }
            }
            //up
            if (isMovingUp && !isHolding)
            {
                if (transform.localPosition.x >= CoordinateStart)
                {
                    transform.localPosition += new Vector3(-1, 0) * Time.deltaTime * Speed;
                }
                else
                {
                    isMovingUp = false;
                    timer = 0f;
                    isHolding = true;
                    isMovingDown = true;
                }
            }
        }
    }
}
