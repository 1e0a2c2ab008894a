/*
 * Drives a traffic car around a looping list of waypoint transforms, turning its body toward the
 * current waypoint and applying wheel torque while it is below speedLimit. Each Update casts a
 * forward ray and, when that is clear, side rays. A hit on a collider tagged "car" sets stopCar,
 * which brakes the wheels and withholds gas until the rays clear. The gas decision for the next
 * frame is made after torque is applied, so it trails the speed check by one frame. Entering a
 * trigger, unless otherCar is set, plays the crash effects and disables the script.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour
{
    public bool isTruck;
    public float maxSteer = 30f;
    /// <summary>
    /// Start replaces the inspector value with 270 divided by the "steer" preference; both are
    /// ints, so the default 15 gives 18.
    /// </summary>
    public float divider = 30f;
    public Transform[] TrailerTyre;
    public Transform[] wheels;
    public Transform[] frdisks;
    public Transform[] tyre;
    public float enginePower;
    /// <summary>
    /// Gas is cut at or above this speed, measured on the Rigidbody's velocity.
    /// </summary>
    public float speedLimit = 10f;
    public float power;
    public float brake;
    public float steer;
    public bool isForwardGear;
    public bool apply_gas;
    public Vector3 CenterOfMAss;
    [HideInInspector]
    public int waypoint = 0;
    public Transform[] target;
    public Quaternion rotation;

    public Transform temp;
    RaycastHit hit;
    public float AreaforChangePAth;

    public float Rayheight;

    public float RightSensorlength;
    public float distancrFromBody;
    public float LeftSensorlength;
    public float RightAngle;
    public float LeftAngle;

    /// <summary>
    /// Latched true once the car touches the trailer named in preferences or an object named
    /// "Chassis".
    /// </summary>
    bool cought = false;
    public GameObject Max;
    float distt;
    public GameObject controls;
    public GameObject joustick;
    float distanceFromStart;
    Vector3 startingPosition;
    public bool stopCar = false;
    string trailerName;
    string truckName;
    public GameObject camSwitch0;
    public GameObject camSwitch1;
    public GameObject smoke;
    AudioClip crashSound;
    public bool otherCar = false;


    void Start()
    {
        cought = false;
        truckName = PlayerPrefs.GetString("TruckName");
        trailerName = PlayerPrefs.GetString("TrailerName");
                
        stopCar = false;
        Max = GameObject.Find("MAX");
        apply_gas = true;
        divider = 270 / PlayerPrefs.GetInt("steer", 15);
        GetComponent<Rigidbody>().centerOfMass = CenterOfMAss;
        startingPosition = transform.position;

        crashSound = (AudioClip)Resources.Load("Sounds/HardCrash", typeof(AudioClip));
       
    }

    void Update()
    {
        // Forward sensor from a point raised by Rayheight, reaching 22 units.
        if(Physics.Raycast(transform.position+(transform.up*Rayheight), transform.forward, out hit, 22))
        {
            Debug.DrawLine(transform.position + (transform.up*Rayheight), hit.point, Color.yellow);
            // A hit on anything not tagged "car" leaves stopCar unchanged.
            if(hit.collider.tag == "car")
            {
                stopCar = true;
                apply_gas = false;
            }
        }
        else if (stopCar)
        {
            // A clear forward ray releases an earlier stop, and in that frame the side sensors are
            // skipped, so they are cast only while the car is not stopped.
            stopCar = false;
        }
        else if(Physics.Raycast(transform.position+(transform.right * RightSensorlength)+(transform.forward*distancrFromBody)
            +(transform.up * Rayheight), Quaternion.AngleAxis(RightAngle, transform.up)*transform.forward, out hit, 5.1f))
        {
            // The right sensor starts RightSensorlength to the side and distancrFromBody ahead,
            // points RightAngle degrees around the car's up axis and reaches 5.1 units; the left
            // sensor mirrors it.
            Debug.DrawLine(transform.position + (transform.right * RightSensorlength)
                + (transform.forward * distancrFromBody) + (transform.up * Rayheight), hit.point, Color.red);
            if(hit.collider.tag == "car")
            {
                stopCar = true;
                apply_gas = false;
            }           
        }
        else if(stopCar)
        {
            stopCar = false;
        }
        else if (Physics.Raycast(transform.position + -(transform.right * LeftSensorlength) + (transform.forward * distancrFromBody)
             + (transform.up * Rayheight), Quaternion.AngleAxis(-LeftAngle, transform.up) * transform.forward, out hit, 5.1f))
        {
            Debug.DrawLine(transform.position + -(transform.right * LeftSensorlength)
                + (transform.forward * distancrFromBody) + (transform.up * Rayheight), hit.point, Color.red);
            if (hit.collider.tag == "car")
            {
                stopCar = true;
                apply_gas = false;
            }
        }
        else if (stopCar)
        {
            stopCar = false;
        }
        // Braking needs both flags, which the sensors set together.
        if(!apply_gas && stopCar)
        {
            BrakesTheCAr();
        }

       if(apply_gas)
        {
            // CollidersPower overwrites this with 0.6 times enginePower.
            power = 0.6f;
            CollidersPower();
        }
        // At or above speedLimit with no car ahead, the motor torque is released.
        else if(!stopCar)
        {
            GetCollider(0).motorTorque = 0;
            GetCollider(1).motorTorque = 0;
            GetCollider(2).motorTorque = 0;
            GetCollider(3).motorTorque = 0;
        }
       
        WheelRotation();
        temp = target[waypoint];
        // Decides gas for the next frame: below speedLimit and not stopped, so stopCar forces it
        // off even when the car is slow.
        if (GetComponent<Rigidbody>().velocity.magnitude < speedLimit && !stopCar)
        {
            apply_gas = true;

        }
        else
            apply_gas = false;
        SteerTheCar();

        distanceFromStart = (startingPosition - transform.position).magnitude;
      
    }

    WheelCollider GetCollider(int n)
    {
        // Each call fetches the WheelCollider anew; wheels needs at least four entries.
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }

    void SteerTheCar()
    {
        Vector3 relativePose = new Vector3(target[waypoint].transform.position.x,
                transform.position.y, target[waypoint].transform.position.z);
        // The waypoint is taken at the car's own height, so the local-space distance ignores the
        // vertical offset.
        Vector3 waypointDir = transform.InverseTransformPoint(relativePose);
        // this gives an indication of where the waypoint lies relative to the car
        // dividing by magnitude produces a regular value whatever waypoint distance
        float steer = waypointDir.x / waypointDir.magnitude * 25f;

        // Within AreaforChangePAth the index advances and wraps from the last waypoint to 0; with
        // 5 targets, 4 goes to 5 and then back to 0.
        if (waypointDir.magnitude < AreaforChangePAth)
        {
            if (waypoint < target.Length)
                waypoint++;
            
            if(waypoint == target.Length)
            {
                waypoint = 0;
            }
            
        }
       
        // The look direction uses the waypoint's full position, height included, and the body is
        // turned directly rather than by wheel steering.
        Quaternion a = Quaternion.LookRotation(target[waypoint].transform.position - transform.position);
        // Slerp covers deltaTime*5 of the remaining turn each frame, about 8% at 60 frames per
        // second.
        transform.rotation = Quaternion.Slerp(transform.rotation, a, Time.deltaTime *5);
    }

    void CollidersPower()
    {
        power = 0.6f * enginePower;
        GetCollider(0).brakeTorque = 0;
        GetCollider(1).brakeTorque = 0;
        GetCollider(2).brakeTorque = 0;
        GetCollider(3).brakeTorque = 0;

        GetCollider(0).motorTorque = power;
        GetCollider(1).motorTorque = power;
        GetCollider(2).motorTorque = power;
        GetCollider(3).motorTorque = power;
    }

    void BrakesTheCAr()
    {
        GetCollider(0).motorTorque = 0;
        GetCollider(1).motorTorque = 0;
        GetCollider(2).motorTorque = 0;
        GetCollider(3).motorTorque = 0;


        // Brake torque scales with mass: a mass of 1000 gives 1500 on each wheel.
        GetCollider(0).brakeTorque = (GetComponent<Rigidbody>().mass * 1.5f);
        GetCollider(1).brakeTorque = (GetComponent<Rigidbody>().mass * 1.5f);
        GetCollider(2).brakeTorque = (GetComponent<Rigidbody>().mass * 1.5f);
        GetCollider(3).brakeTorque = (GetComponent<Rigidbody>().mass * 1.5f);

       
    }

    void WheelRotation()
    {
       
        // Visual tyres turn rpm*4*deltaTime degrees about x; since one rpm is 6 degrees per
        // second, that is two thirds of the collider's rate.
        tyre[0].Rotate((GetCollider(0).rpm) * 4 * Time.deltaTime, 0, 0);
        tyre[1].Rotate((GetCollider(1).rpm) * 4 * Time.deltaTime, 0, 0);

        tyre[2].Rotate((GetCollider(2).rpm) * 4 * Time.deltaTime, 0, 0);
        tyre[3].Rotate((GetCollider(3).rpm) * 4 * Time.deltaTime, 0, 0);
        if (isTruck)
        {
            // Trailer tyres follow wheel 0 at 6 degrees per second per rpm, its actual rate.
            TrailerTyre[0].Rotate((GetCollider(0).rpm) * 6 * Time.deltaTime, 0, 0);
            TrailerTyre[1].Rotate((GetCollider(0).rpm) * 6 * Time.deltaTime, 0, 0);
            TrailerTyre[2].Rotate((GetCollider(0).rpm) * 6 * Time.deltaTime, 0, 0);

        }
    }

    void OnCollisionEnter(Collision colided)
    {
        if(colided.gameObject.name == trailerName || colided.gameObject.name == "Chassis")
        {
            if(!cought)
            {
            }
           
        }
    }

     void OnCollisionStay(Collision collisionInfo)
    {
          foreach (ContactPoint contact in collisionInfo.contacts)
        {
          

            if(contact.otherCollider.gameObject.name == "Accident")
            {
            }


            if(contact.otherCollider.gameObject.name == trailerName || contact.otherCollider.gameObject.name == "Chassis")
            {
                if (!cought)
                {
                    // Set only once; later contacts leave it true.
                    cought = true;
                    
                }
            }
        }
    }

    void OnTriggerEnter(Collider entered)
    {
        if(!otherCar)
        {
            // Any trigger entered starts the crash sequence unless otherCar is set.
            smoke.SetActive(true);
            audio.PlayOneShot(crashSound);
            // showObjective is invoked after 3.5 seconds on the GameController of the object named
            // "Main Camera".
            GameObject.Find("Main Camera").GetComponent<GameController>().Invoke("showObjective",3.5f);
            transform.GetComponent<AudioSource>().loop = false;
            // Disabling the script stops Update, so sensors, torque, braking and turning are no
            // longer updated.
            this.enabled = false;
        }
    }


}
