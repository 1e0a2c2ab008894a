/*
 * Drives an excavator's dig-and-drop cycle from UI button calls. Holding right or left turns the
 * top 0.5 degrees per frame within maxLeft to maxRight. Digging works only within 20 degrees of
 * zero, and dropping only between -38 and -45 after a dig. Each action points the camera at a
 * close target; after the animation, a delayed call fills the blade or moves earth from the outer
 * heap to the inner one, then restores the distant camera. When the inner heap's y scale reaches
 * 3, the inner camera closes and mission-complete follows five seconds later.
 */
using UnityEngine;

public class ExcavatprControl : MonoBehaviour {

	public GameObject bladeParticles;
	public GameObject bladeHeap;
	public GameObject rotateryTop;
	/// <summary>
	/// The top's yaw in degrees, reapplied every frame in Update.
	/// </summary>
	public float currentValue;
	public float maxRight;
	public float maxLeft;
	bool right;
	bool left;
	bool dug;
	public GameObject innerHeap;
	public GameObject outerHeap;
	float innerX,outerX;
	float innerY,outerY;
	float innerZ,outerZ;
	float positionY;
	GameObject currentTarget;
	GameObject Excavator;
	GameObject main;
	bool done;
	bool camChanged;
	public GameObject innerCam;
	int counter;
	public Vector3 heapPosition;
	public float heapPositionHeight;
	// Use this for initialization
	void Start () {
		counter = 0;
		done = false;
		outerX = 3;
		outerY = 4.5f;
		outerZ = 3;
		positionY = 362;
		currentTarget = GameObject.Find ("camTrget");
		Excavator = GameObject.Find ("Excavator");
		main = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		if(currentValue<maxRight && right)
        {
			currentValue +=0.5f;
		}
		if(currentValue>maxLeft && left){
			currentValue -=0.5f;
		}
		rotateryTop.transform.localRotation = Quaternion.Euler (0, currentValue, 0);
		// innerY starts at 0 and gains exactly 1 per drop, so the third finished drop meets this
		// equality; done makes the check fire once.
		if(innerY == 3 && !GameController.IsGameOver && !done){
			done =true;
			if(innerCam.activeSelf){
				innerCam.SetActive(false);
			}
			Invoke("missionCompleted",5f);
		}
	}

	public void digging()
    {
		if(currentValue <=20 && currentValue>=-20)
        {
			changeTarget();
			dug = true;
			transform.animation.Play ("dig");
			Invoke ("bladeFill", 1);
		}
	}
	public void dropping(){
		// Requiring dug makes every drop follow a dig; the drop then clears dug for the next
		// cycle.
		if(dug && currentValue<=-38 && currentValue>=-45){
			changeTarget();
			dug = false;
			transform.animation.Play ("drop");
			Invoke("showParticleFall",1.5f);
		}
	}

	void showParticleFall(){
		innerHeap.SetActive (true);
		bladeParticles.SetActive (true);
		Invoke ("stopParticleFall",2.5f);
	}

	void stopParticleFall(){
		
		// Per drop, the outer heap goes 3, 4.5, 3 to 2, 3, 2, then 1, 1.5, 1, then 0, 0, 0; its
		// height falls 0.6 each time regardless.
		if(outerX>0){
			outerX--;
			outerY -=1.5f;
			outerZ--;

		}

		positionY -= 0.6f;
		
		outerHeap.transform.position = new Vector3(heapPosition.x,positionY,heapPosition.z);
		outerHeap.transform.localScale = new Vector3 (outerX,outerY,outerZ);

		if(innerY !=3){
			innerX +=0.2f;
			innerY++;
			innerZ +=0.5f;
			heapPositionHeight +=0.35f;
			innerHeap.transform.position = new Vector3 (innerHeap.transform.position.x, heapPositionHeight,innerHeap.transform.position.z);

		}

		bladeParticles.SetActive(false);
		bladeHeap.SetActive(false);
		innerHeap.transform.localScale = new Vector3 (innerX,innerY,innerZ);
		Invoke ("resetTarget",1);
	}

	void bladeFill(){
		bladeHeap.SetActive (true);
		Invoke ("resetTarget",1);
	}

	public void rightDown(){
		right = true;
	}
	public void rightUp(){
		right = false;
	}
	public void leftDown(){
		left = true;
	}
	public void leftUp(){
		left = false;
	}

	void changeTarget(){
		main.GetComponent<SmoothFollow> ().SetTarget (currentTarget.transform);
		main.GetComponent<SmoothFollow> ().distance = 9;
		main.GetComponent<SmoothFollow> ().height = 2;
	}

	void resetTarget(){
		main.GetComponent<SmoothFollow> ().SetTarget (Excavator.transform);
		main.GetComponent<SmoothFollow> ().distance = 15;
		main.GetComponent<SmoothFollow> ().height = 5;
	}

	void missionCompleted ()
	{
		GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 1);
	}
	public void camSwitch(){
		// The inner camera toggles only after the tutorial has set Help.helped.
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
}
