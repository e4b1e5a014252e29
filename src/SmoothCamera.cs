/*
 * Follows the car tagged CAR with a damped camera and drags the level's background after it. Awake
 * picks the level by Interface.LevelNumber, Start takes the car's child 0 as the target, and
 * FixedUpdate moves first the camera and then the background. The four public methods shift the
 * background's depth or sorting order by 5.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{

    public float dampTime = 0.15f;
    public Transform target;
    public GameObject bg;
    public WheelJoint2D sc;
    private Vector3 velocity = Vector3.zero;
    private Vector3 bgVelocity = Vector3.zero;
    public float offsetx;
    public float offsety;

    void Awake()
    {
        // LevelNumber is 1-based: level 3 uses child index 2 of LEVELS.
        GameObject map = GameObject.Find("LEVELS").transform.GetChild(Interface.LevelNumber - 1).FindChild("Map").gameObject;
        bg = GameObject.Find("LEVELS").transform.GetChild(Interface.LevelNumber - 1).FindChild("BG").gameObject;
        if (Application.platform == RuntimePlatform.Android)
        {
            print("android");
        }
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            print("WinEdot");
        }
    }
    
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("CAR").transform.GetChild(0);

    }

    public void AddZ()
    {
        bg.transform.localPosition += new Vector3(0, 0, 5);
    }

    public void SubZ()
    {
        bg.transform.localPosition += new Vector3(0, 0, -5);
    }

    public void SubO()
    {
        SpriteRenderer sr = bg.GetComponent<SpriteRenderer>();
        sr.sortingOrder =   sr.sortingOrder - 5;
    }
    public void AddO()
    {
        SpriteRenderer sr = bg.GetComponent<SpriteRenderer>();
        sr.sortingOrder = sr.sortingOrder + 5;
    }

    void FixedUpdate()
    {
        if (target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(new Vector3(target.position.x, target.position.y +0.75f, target.position.z));
            // The camera moves by the gap between the target point and the world point at the
            // viewport centre, at the target's depth. The target point is lifted by 0.75 plus the
            // offsets, and SmoothDamp eases the move over dampTime.
            Vector3 delta = new Vector3(target.position.x + offsetx, target.position.y + 0.75f + offsety, target.position.z) - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
        Vector3 BGposition = new Vector3(bg.transform.position.x, bg.transform.position.y, bg.transform.position.z);
        // While grounded, a motor speed of -300 or below sets the background x to camera x + 1,
        // and 100 or above sets it to camera x - 1. Between those values, or while airborne, the
        // background keeps its current x.
        if (target.GetComponent<CarScript>().grounded)
        {
            if (sc.motor.motorSpeed <= -300)
            {
                BGposition.x = Camera.main.transform.position.x + 1;
            }
            if (sc.motor.motorSpeed >= 100)
            {
                BGposition.x = Camera.main.transform.position.x - 1;
            }
        }
        // The background keeps its own velocity, so its damp leaves the camera's alone.
        bg.transform.position = Vector3.SmoothDamp(bg.transform.position, BGposition, ref bgVelocity, 1);

    }

}
