/*
 * Player character that walks, runs and turns by joystick and kills citizens with a punch. Each
 * frame it keeps middle one unit above itself as the punch origin. While a punch is active it
 * casts a ray forward from there; a hit on citizen1 to citizen5 hides that citizen, spawns its
 * dead copy and shows cashFall. After the coin animation's length, nowDestroy adds 500 to "Score"
 * and 1 to "kills" in PlayerPrefs and hides cashFall. Movement is skipped while GameController
 * reports game over or pause.
 */
using UnityEngine;


public class MaxController : MonoBehaviour {
	private CharacterController charactercontroller;
	private Vector3 pos;
	public Joystick joystick;
	private bool running;
	
	/// <summary>
	/// True from punching until stopPunch fires after the punch clip's length; the ray is cast on
	/// every frame in between.
	/// </summary>
	private bool punchingBool;
	private Animation anim;
	
	private RaycastHit hit;
	private Ray ray;
	
	private GameObject middle;
	
	private bool dead;
	/// <summary>
	/// Each kill overwrites its field with the new clone, so the next kill of the same name copies
	/// that clone.
	/// </summary>
	public GameObject citizen1Dead;
	public GameObject citizen2Dead;
	public GameObject citizen3Dead;
	public GameObject citizen4Dead;
	public GameObject citizen5Dead;
	public GameObject cashFall;
	public GameObject cashFallPrefab;
	
	private AudioClip coinSound;
	private AudioClip deathSound;
	// Use this for initialization
	void Start () {
		coinSound=Resources.Load<AudioClip>("Sounds/coinSound");
		deathSound=Resources.Load<AudioClip>("Sounds/DeathSound");
		middle=GameObject.Find("middle");
		anim=transform.GetComponent<Animation>();
		charactercontroller=transform.GetComponent<CharacterController>();
		running=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		middle.transform.position=new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
		if(punchingBool){
			
			// The 0.2 scale only shortens the debug line. The punch reaches 1.5 units from middle.
			Vector3 forward = middle.transform.TransformDirection(Vector3.forward) * 0.2f;
			Debug.DrawRay(middle.transform.position, forward, Color.green);
			ray=new Ray(middle.transform.position, forward);
			
			// The citizen is deactivated on the first hit. Later frames of the same punch no
			// longer hit it, so it is counted once.
			if(Physics.Raycast(ray,out hit,1.5f)){

					if(hit.collider.name=="citizen1"){
						audio.PlayOneShot(deathSound);
						hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled=false;
						hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled=false;
						hit.collider.gameObject.SetActive(false);
						cashFall.SetActive(true);
						citizen1Dead=Instantiate(citizen1Dead,hit.collider.transform.position,hit.collider.transform.rotation)as GameObject;
						citizen1Dead.SetActive(true);
						// Two kills within one coin animation schedule two nowDestroy calls, each
						// adding score, and the first one hides cashFall.
						Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
					}
					
					if(hit.collider.name=="citizen2"){
						audio.PlayOneShot(deathSound);
						hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled=false;
						hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled=false;
						hit.collider.gameObject.SetActive(false);
						cashFall.SetActive(true);
						citizen2Dead=Instantiate(citizen2Dead,hit.collider.transform.position,hit.collider.transform.rotation)as GameObject;
						citizen2Dead.SetActive(true);
						Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
					
					}
					
					if(hit.collider.name=="citizen3"){
						audio.PlayOneShot(deathSound);
						hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled=false;
						hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled=false;
						hit.collider.gameObject.SetActive(false);
						cashFall.SetActive(true);
						citizen3Dead=Instantiate(citizen3Dead,hit.collider.transform.position,hit.collider.transform.rotation)as GameObject;
						citizen3Dead.SetActive(true);
						Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
					}
					
					if(hit.collider.name=="citizen4"){
						audio.PlayOneShot(deathSound);
						hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled=false;
						hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled=false;
						hit.collider.gameObject.SetActive(false);
						cashFall.SetActive(true);
						citizen4Dead=Instantiate(citizen4Dead,hit.collider.transform.position,hit.collider.transform.rotation)as GameObject;
						citizen4Dead.SetActive(true);
						Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
					}
					
					if(hit.collider.name=="citizen5"){
						audio.PlayOneShot(deathSound);
						hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled=false;
						hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled=false;
						hit.collider.gameObject.SetActive(false);
						cashFall.SetActive(true);
						citizen5Dead=Instantiate(citizen5Dead,hit.collider.transform.position,hit.collider.transform.rotation)as GameObject;
						citizen5Dead.SetActive(true);
						Invoke("nowDestroy",cashFall.animation["coinAnimation"].length);
					}
				
			}
		}	
		
		if((!GameController.IsGameOver)&&(!GameController.IsGamePaused)){
			// The walk and run ranges overlap. At y = 0.55 the walk block runs, then the run block
			// overrides it, giving run at 3.5 units per second.
			if(joystick.position.y > 0.2f&&joystick.position.y < 0.6f){           
				
				transform.animation.CrossFade( "walk", 0.3f );
			
				pos = transform.forward * 1.5f * Time.deltaTime;
			
			
			}
			if(joystick.position.y > 0.5f){           
				
				transform.animation.CrossFade( "run", 0.3f );
			
				pos = transform.forward * 3.5f * Time.deltaTime;
			
			
			}
			
			if(joystick.position.y < -0.3f) {           
				transform.animation.CrossFade("walk",0.3f);
				pos =  -transform.forward * 1.5f * Time.deltaTime;
				
			}

			// Turning is 1 degree per frame and is not scaled by deltaTime.
			if(joystick.position.x > 0.5f)
				transform.Rotate (0, 1f, 0);

			if(joystick.position.x < -0.5f)
				transform.Rotate (0, -1f, 0);

			// Idle is cross-faded only on Android, with x near zero and no clip playing.
			if((joystick.position.x <0.1f&&joystick.position.x > -0.1f)&&Application.platform == RuntimePlatform.Android&&!animation.isPlaying)
				transform.animation.CrossFade("idle",0.3f);
			
			
			
		
	
			
			// A fixed downward step of 18.9 units per second each frame. Because pos is cleared
			// afterwards, a frame with no input leaves only this fall.
			pos.y -= Time.deltaTime * 18.9f;
			charactercontroller.Move(pos);
			pos = Vector3.zero;

			// In the editor the keyboard axes move at 2.5 units per second and force the run clip
			// each frame.
			if (Application.platform == RuntimePlatform.OSXEditor|| Application.platform == RuntimePlatform.WindowsEditor){
				charactercontroller.Move (new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")) * 2.5f * Time.deltaTime);
				transform.animation.Play("run");
			}
		}
			
	}
	
	public void punching()
	{
		if(!GameController.IsGamePaused&&!GameController.IsGameOver)
		{
			punchingBool=true;
			// Layer 1 sits above the locomotion clips on layer 0, so the punch blends over walking
			// or running.
			animation["Animation3"].layer = 1;
			anim.Blend("Animation3", 1f,0.3f);
			Invoke("stopPunch",animation["Animation3"].length);
		}
	}
	
	void stopPunch()
	{
		punchingBool=false;
	}
	void nowDestroy()
	{
		addScore();
		addKills();
		audio.PlayOneShot(coinSound);
		cashFall.SetActive(false);
	}
	
	void addScore()
	{
		// A missing key reads as 0, so the first kill stores 500.
		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+500);
	}
	void addKills()
	{
		PlayerPrefs.SetInt("kills",PlayerPrefs.GetInt("kills")+1);
	}
	
	
}
