/*
 * Walks an animal with the on-screen joystick until it is within 1 unit of target, then hands play
 * over to the tractor. Start finds the scene objects by name and hides Controls, so those names
 * must exist in the scene. The handover parents the animal to backbody and hides the target, slope
 * and joystick. It also unfreezes the tractor and trolly rigidbodies, enables the car controllers,
 * points the follow camera at the tractor and the arrow at Parking, and disables this script.
 */
using UnityEngine;

public class LoadAnimal : MonoBehaviour {

	private CharacterController charactercontroller;
	private Vector3 pos;
	public Joystick joystick;
	private float dist;
	public GameObject target;
	private GameObject parentBody;
	private GameObject slope;
	public GameObject  arrow;
	private GameObject jstick;
	private GameObject  mainCam;
	private GameObject  tractor;
	private GameObject trolly;
	private GameObject controls;
	// Use this for initialization
	void Start () {
		parentBody = GameObject.Find("backbody");
		slope = GameObject.Find("slope");
		jstick = GameObject.Find ("Single JoystickWhole");
		arrow.SetActive (true);
		charactercontroller=transform.GetComponent<CharacterController>();
		controls=GameObject.Find("Controls");
		controls.SetActive (false);
		tractor=GameObject.Find("tractor");
		trolly=GameObject.Find("troly");
		mainCam=GameObject.Find("Main Camera");
		
	}
	
	// Update is called once per frame
	void Update () {

		dist= Vector3.Distance (transform.position, target.transform.position);
		if((!GameController.IsGameOver)&&(!GameController.IsGamePaused)){
				// Steering runs only while farther than 1 unit away. The first closer frame runs
				// the handover once, because the script then disables itself.
				if(dist>=1f){
					if(joystick.position.y > 0.3f){  
						pos = transform.forward * 1.5f * Time.deltaTime;
						animation.wrapMode = WrapMode.Loop;
						animation.Play("walk");
					}

					if(joystick.position.y < -0.3f) {           
						pos =  -transform.forward * 1.5f * Time.deltaTime;
						animation.wrapMode = WrapMode.Loop;
						animation.Play("walk");
					}

					if(joystick.position.x > 0.5f)
						transform.Rotate (0, 1f, 0);

					if(joystick.position.x < -0.5f)
						transform.Rotate (0, -1f, 0);

					// Idle plays only when both axes are inside ±0.1. A stick resting between 0.1
					// and 0.3 therefore keeps the last clip looping without moving.
					if(((joystick.position.x<0.1f)&&(joystick.position.x >- 0.1f))&&((joystick.position.y<0.1f)&&(joystick.position.y>- 0.1f)))
					{
						animation.wrapMode = WrapMode.Loop;
						animation.Play("idle2");
					}
				}
				else{
					arrow.SetActive(false);
					transform.SetParent(parentBody.transform);
					target.SetActive(false);
					animation.Play("idle2");
					slope.SetActive(false);
					joystick.ResetJoystick();
					jstick.SetActive(false);
					trolly.GetComponent<Rigidbody>().isKinematic = false;
					tractor.GetComponent<Rigidbody>().isKinematic = false;
					controls.SetActive(true);
					tractor.GetComponent<CarController>().enabled=true;
					tractor.GetComponent<RotationCarController>().enabled=true;
					mainCam.GetComponent<SmoothFollow>().SetTarget( tractor.transform);
					mainCam.GetComponent<SmoothFollow>().distance=20;
					mainCam.GetComponent<SmoothFollow>().height=7;
					arrow.transform.localScale=new Vector3(0.12f,0.16f,0.16f);
					arrow.transform.localPosition=new Vector3(-0.11f,-0.89f,5.9f);
					arrow.SetActive(true);
					arrow.GetComponent<ArrowLook>().target=GameObject.Find("Parking").transform;
					this.enabled=false;
				}


			




				// Adds a fixed downward step of 18.9 units per second each frame. Clearing pos
				// afterwards stops movement once the stick is released.
				pos.y -= Time.deltaTime * 18.9f;
				charactercontroller.Move(pos);
				pos = Vector3.zero;
				
				if (Application.platform == RuntimePlatform.WindowsEditor||Application.platform == RuntimePlatform.OSXEditor)
					charactercontroller.Move (new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")) * 1.5f * Time.deltaTime);
		}
	}
}
