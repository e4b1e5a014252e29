using UnityEngine;

/// <summary>
/// Кузов машины: педали крутят моторы колёс, газ жжёт бензин, монеты и канистры собираются,
/// финиш и пустой бак заканчивают карту. Тюнинг машины задаёт скорость, разгон, тормоза, бак и шины.
/// </summary>
public class CarScript : MonoBehaviour
{
    public GameObject FinishPanel;      //Панель победы
    public int coinsInt;                //Собрано монет
    public JointMotor2D frontWheel;     //Мотор переднего колеса
    public JointMotor2D backWheel;      //Мотор заднего колеса
    public CarControl[] ControlCar;     //0 - газ, 1 - тормоз
    public float currentFuel;           //Бензин в баке
    public float fuelSize;              //Объём бака
    public bool grounded;               //Касается ли трассы

    float maxSpeed;         //Максимальная скорость колёс, градусы в секунду
    float acceleration;     //Разгон
    float braking;          //Торможение
    float fuelPerSecond = 4f;   //Расход бензина на газу
    WheelJoint2D[] wheels;
    Interface gameInterface;
    bool isEmpty;

    void Start()
    {
        // Tuning levels in the order motor, transmission, brake, nitro, benzino, tire.
        string[] tuning = PlayerPrefs.GetString("Tuning" + PlayerPrefs.GetInt("Car")).Split('f');
        // Each level adds a step, e.g. motor level 2 gives 600 + 300 = 900 degrees per second. All
        // six parts must parse as ints, or Start throws before wheels and fuel are set.
        maxSpeed = 600 + 150 * int.Parse(tuning[0]);
        // Transmission and nitro levels both add to acceleration.
        acceleration = 300 + 60 * int.Parse(tuning[1]) + 60 * int.Parse(tuning[3]);
        braking = 600 + 150 * int.Parse(tuning[2]);
        fuelSize = 100 + 25 * int.Parse(tuning[4]);
        wheels = GetComponents<WheelJoint2D>();
        // Both motors get the tire torque; level 0 gives 1000.
        frontWheel.maxMotorTorque = backWheel.maxMotorTorque = 1000 + 250 * int.Parse(tuning[5]);
        currentFuel = fuelSize;
        gameInterface = FindObjectOfType(typeof(Interface)) as Interface;
    }

    void FixedUpdate()
    {
        float speed = frontWheel.motorSpeed;
        // Gas wins when both pedals are held. With an empty tank gas is ignored, and brake or
        // coasting applies.
        if (ControlCar[0].clickedIs && currentFuel > 0)
        {
            // Forward is a negative motor speed.
            speed = Mathf.MoveTowards(speed, -maxSpeed, acceleration * Time.deltaTime);
            // At 4 a second, a 100 tank lasts 25 seconds of gas.
            currentFuel -= fuelPerSecond * Time.deltaTime;
        }
        else if (ControlCar[1].clickedIs)
        {
            // The target is maxSpeed / 2, a positive speed, so holding the brake first slows the
            // car and then reverses it at half speed.
            speed = Mathf.MoveTowards(speed, maxSpeed / 2, braking * Time.deltaTime);
        }
        else
        {
            // Coasting slows the car at half the braking rate.
            speed = Mathf.MoveTowards(speed, 0, braking / 2 * Time.deltaTime);
        }
        frontWheel.motorSpeed = backWheel.motorSpeed = speed;
        // JointMotor2D is a struct, so each joint receives a copy. The motors must be reassigned
        // every step for the new speed to reach the wheels.
        wheels[0].motor = frontWheel;
        wheels[1].motor = backWheel;
        wheels[0].useMotor = wheels[1].useMotor = true;

        // An empty tank loses the map once; a paid continue refuels and the run goes on.
        if (currentFuel > 0)
        {
            isEmpty = false;
        }
        else if (!isEmpty)
        {
            isEmpty = true;
            gameInterface.Lose();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "coins")
        {
            coinsInt++;
            // Disabling the coin's collider keeps it from counting again.
            other.enabled = false;
        }
        else if (other.transform.parent && other.transform.parent.name == "Benzino")
        {
            // Fills the whole tank, then removes the canister so it gives fuel only once.
            currentFuel = fuelSize;
            gameInterface.IncFuel();
            Destroy(other.gameObject);
        }
        else if (other.name == "Finish")
        {
            gameInterface.Win();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.transform.parent && collision.gameObject.transform.parent.name == "Map")
        {
            grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.transform.parent && collision.gameObject.transform.parent.name == "Map")
        {
            grounded = false;
        }
    }
}
