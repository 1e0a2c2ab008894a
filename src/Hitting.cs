/*
 * Reacts to collisions. Hitting an untagged collider shows fire and sends crash message 3 after
 * five seconds. Hitting water once disables that box collider, detaches the jet camera at its
 * current world position, and sends the crash message after three.
 */
using UnityEngine;

public class Hitting : MonoBehaviour {

	public GameObject fire;
	bool crashed;
	// Use this for initialization
	void Start () {
		crashed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision coll){

		if(coll.collider.tag == "Untagged")
        {
			fire.SetActive(true);
			Invoke("gameCrashed", 5f);
		}
		if(coll.collider.tag == "water" && !crashed)
        {
			crashed = true;
            coll.collider.GetComponent<BoxCollider>().enabled = false;
			Vector3 storeCam = GameObject.Find("Jet Camera").transform.position ;
			GameObject.Find("Jet Camera").transform.parent =null;
			GameObject.Find("Jet Camera").transform.position =storeCam ;

			Invoke("gameCrashed", 3f);

		}
	}

	void gameCrashed(){
		GameObject.Find ("Main Camera").GetComponent<GameController> ().SendMessage("GameOverMessage",3);
	}
}
