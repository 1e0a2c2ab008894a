/*
 * Spins this object about its Y axis at Speed degrees per second. Eight seconds after Start it
 * shows controls and arrow, enables Rotation on target, and sets the main camera to follow target
 * at distance 10 and height 6.
 */
using UnityEngine;

public class Rotatescript : MonoBehaviour {
	public float Speed;
	public GameObject target;
	public GameObject mainCam;
	public GameObject controls;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		
		Invoke("chageTarget" , 8);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,Speed*Time.deltaTime,0);
	}
	
	void chageTarget(){
		controls.SetActive(true);
		arrow.SetActive(true);
		target.GetComponent<Rotation>().enabled=true;
		Camera.main.GetComponent<SmoothFollow>().SetTarget(target.transform);
		Camera.main.GetComponent<SmoothFollow>().distance=10;
		Camera.main.GetComponent<SmoothFollow>().height=6;
		
	}
	
}
