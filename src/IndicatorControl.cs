/*
 * Enforces turn signalling. Inside a "square" trigger zone, steering past 0.25 either way above
 * speed 2.5 without the matching indicator resets the car and sends violation message 4 two
 * seconds later. Entering a "stop" trigger plays a crash sound, resets the car and sends crash
 * message 3. The gameOver field lets whichever ending comes first be the only one. The buttons
 * toggle mutually exclusive indicators and the inner camera, and only after the tutorial.
 */
using UnityEngine;

public class IndicatorControl : MonoBehaviour {


	private bool rightIndication, leftIndication;
	public GameObject rightIndicatorLight, leftIndicatorLight;
	CarControllerV2 car;
	bool gameOver;
	bool check;
	bool camChanged;
	public GameObject innerCam;
	public GameObject rightInner;
	public GameObject leftInner;
	private AudioClip crashSound;
	// Use this for initialization
	void Start () {
		camChanged = false;
		car = transform.GetComponent<CarControllerV2> ();
		rightIndication = false;
		leftIndication = false;
		crashSound = Resources.Load<AudioClip>("Sounds/HardCrash");
	}
	
	// Update is called once per frame
	void Update () {
		// Once the game is over, disabling the lights' audio sources silences the indicator sound.
		if(GameController.IsGameOver){
			rightIndicatorLight.GetComponent<AudioSource>().enabled =false;
			leftIndicatorLight.GetComponent<AudioSource>().enabled =false;
		}
		// Example: steerInput 0.6 at speed 3 inside the square with the right indicator off is a
		// violation; steering 0.2 or moving at speed 2 is not.
		if(car.steerInput > 0.25f && car.steerInput <=1.00f && check){
			if(transform.rigidbody.velocity.magnitude>2.5f){
				if(!rightIndication){
					if(!gameOver){
						gameOver = true;
						Invoke("trafficViolation",2f);
						car.Reset();
					}
				}
			}
		}
		if(car.steerInput < -0.25f && car.steerInput >=-1.00f && check){
			if(transform.rigidbody.velocity.magnitude>2.5f){
				if(!leftIndication){
					if(!gameOver){
						gameOver = true;
						Invoke("trafficViolation",2f);
						car.Reset();
					}
				}
			}
		}
	}
	public void switchRightIndicator(){
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused){
			if(!rightIndication){
				rightIndication = true;
				leftIndication = false;
				rightInner.SetActive(true);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(true);
				leftIndicatorLight.SetActive(false);
			}
			else{
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(false);
				rightIndication = false;
			}
		}
	}
	public void switchLeftIndicator(){
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused){
			if(!leftIndication){
				leftIndication = true;
				rightIndication = false;
				rightInner.SetActive(false);
				leftInner.SetActive(true);
				leftIndicatorLight.SetActive(true);
				rightIndicatorLight.SetActive(false);
				
			}
			else{
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				leftIndicatorLight.SetActive(false);
				leftIndication = false;
				
			}
		}
	}

	void OnTriggerEnter(Collider box){
		if(box.collider.tag == "stop" && !gameOver){
            gameOver = true;
            audio.PlayOneShot(crashSound);
            car.Reset();
			Invoke("crashed",0.1f);
		}
		if(box.collider.tag == "square"){
			// check stays true only between entering and leaving the "square" zone, which limits
			// the Update checks to that area.
			check =true;
		}
	}
	void OnTriggerExit(Collider box){
		if(box.collider.tag == "square"){
			check = false;
		}
	}

	public void camSwitch(){
		if(Help.helped){
			if(!camChanged){
				innerCam.SetActive(true);
				camChanged = true;
			}
			else{
				innerCam.SetActive(false);
				camChanged = false;
			}
		}
	}
	void crashed(){
		GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 3);
	}
	void trafficViolation(){
		GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 4);
	}
}
