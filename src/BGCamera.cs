using UnityEngine;

public class BGCamera : MonoBehaviour
{
    GameObject Car;
    GameObject Bg;
    float offset = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        Car = GameObject.Find("CAR1").gameObject;
        Bg = GameObject.Find("BG").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // Both follow the car's x and sit offset above its y, keeping their own z: car at (10, 2)
        // gives (10, 2.5).
        Bg.transform.position = new Vector3(Car.transform.position.x, Car.transform.position.y + offset, Bg.transform.position.z);
        transform.position = new Vector3(Car.transform.position.x, Car.transform.position.y + offset, transform.position.z);
    }
}
