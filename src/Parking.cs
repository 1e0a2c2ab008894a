using UnityEngine;

public class Parking : MonoBehaviour {
	public GameObject controls;
	private GameObject[] heaps;
	private AudioClip phonering;
	private AudioClip glacierSound;
	public GameObject rescueCall;
	public GameObject camPath;
	private bool called_help;
	public GameObject car;
	public static bool dontPause;
	public GameObject innerCam;
	// Use this for initialization
	void Start () {
		dontPause=false;
		called_help=false;
		// FindGameObjectsWithTag returns only active objects, so heaps are collected before they
		// are hidden.
		heaps=GameObject.FindGameObjectsWithTag("heap");
		phonering = Resources.Load<AudioClip>("Sounds/phoneRing");
		glacierSound = Resources.Load<AudioClip>("Sounds/glacier");
		foreach(GameObject tmp in heaps){
			tmp.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider entered){
		if(entered.collider.name=="Chassis"){
			glacierFall();
		}
	}
	
	/// <summary>
	/// Each heap is shown and given a 500 mass, low-drag body so it falls onto the road.
	/// </summary>
	void glacierFall(){
		foreach(GameObject tmp in heaps){
			
			tmp.SetActive(true);
			tmp.AddComponent<Rigidbody>();
			tmp.GetComponent<Rigidbody>().mass=500;
			tmp.GetComponent<Rigidbody>().drag=0.1f;
		}
		audio.PlayOneShot(glacierSound);
		// The rescue call appears 4 seconds after the avalanche sound.
		Invoke("showCall",4);
	}
	
	void showCall(){
		rescueCall.SetActive(true);
		controls.SetActive(false);
		// Making the car kinematic freezes it while the call is shown.
		car.GetComponent<Rigidbody>().isKinematic=true;
		car.GetComponent<CarControllerV2>().Reset();
	}
	
	
	void levelCompleted(){
		
		rescueCall.SetActive(false);
		dontPause=false;
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
	
	/// <summary>
	/// Hides the call and the inner camera. The follow camera is moved to camPath and its
	/// CharactersScript is started; the level completes 5 s later.
	/// </summary>
	public void called(){
		if(!called_help){
			called_help=true;
		}
		rescueCall.SetActive(false);
		if(innerCam.activeSelf)
		{
			innerCam.gameObject.SetActive(false);
		}
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(camPath.transform);
		camPath.GetComponent<CharactersScript>().enabled=true;
		Invoke("levelCompleted",5);
	}
}
