/*
 * When a "Finish" collider enters before the game ends, the mini truck is reset, the entering
 * body's velocity is zeroed, the controls are hidden and win message 1 is sent.
 */
using UnityEngine;

public class HeapReached : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider entered){
		if(entered.collider.tag == "Finish" && !GameController.IsGameOver){
			GameObject.Find ("miniTruck").GetComponentInParent<CarControllerV2> ().Reset ();
			entered.GetComponentInParent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("Controls").SetActive (false);
			GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 1);
		}
		
	}
}
