using UnityEngine;

/// <summary>
/// The other player car. steerInput (-1..1) comes from the Rotation wheel.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

	public float steerInput;
	public float maxSteer = 30f;
	public WheelCollider[] frontWheels = new WheelCollider[0];
	
	// Update is called once per frame
	void Update () {
		foreach(WheelCollider wheel in frontWheels){
			wheel.steerAngle = steerInput * maxSteer;
		}
	}

	public void Reset(){
		steerInput = 0;
		rigidbody.velocity = Vector3.zero;
	}
}
