using UnityEngine;

/// <summary>
/// Player car. steer is the front wheel angle in degrees, written by RotationCarController as the
/// wheel total divided by divider.
/// </summary>
public class CarController : MonoBehaviour {

	public static bool reverse;
	public float steer;
	public float divider;
	public WheelCollider[] frontWheels = new WheelCollider[0];
	// Use this for initialization
	void Start () {
		// Float division, so a full 270 wheel gives the "steer" setting.
		divider = 270f / PlayerPrefs.GetInt("steer", 15);
	}
	
	// Update is called once per frame
	void Update () {
		foreach(WheelCollider wheel in frontWheels){
			wheel.steerAngle = steer;
		}
	}

	public void resetCar(){
		steer = 0;
		foreach(WheelCollider wheel in frontWheels){
			wheel.steerAngle = 0;
			wheel.motorTorque = 0;
		}
		rigidbody.velocity = Vector3.zero;
	}
}
