/*
 * When the car's Chassis enters this trigger before game over, it resets the car controller, stops
 * the body, hides Controls and sends GameOverMessage 1 to the main camera.
 */
using UnityEngine;

public class Reached : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider entered){
		if(entered.collider.name=="Chassis"&&(!GameController.IsGameOver))
		{
			entered.GetComponentInParent<CarControllerV2>().Reset() ;

			entered.GetComponentInParent<Rigidbody>().velocity = new Vector3(0,0,0);
			
			GameObject.Find("Controls").SetActive(false);
			GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
		}
	}
}
