/*
 * Casts a ray straight down from the object each frame. The first time it hits a collider tagged
 * Finish, gameCompleted runs 3 seconds later and sends GameOverMessage 1 to the main camera's
 * GameController.
 */
using UnityEngine;

public class PlaneCollision : MonoBehaviour
{
	private RaycastHit hit;
	private Ray ray;
	private Ray ray1;
	private bool reached;
	public GameObject fire;
	void Start ()
	{
		reached=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 down=this.transform.TransformDirection(Vector3.down);
		Vector3 direction=this.transform.TransformDirection(Vector3.forward);
		ray = new Ray( transform.position, down );
		ray1=new Ray(transform.position,direction);
		if(Physics.Raycast(ray,out hit) )
		{
			if(hit.collider.tag=="Finish" && !reached)
			{
				// Set before scheduling so later frames over Finish do not schedule again.
				reached=true;
				Invoke("gameCompleted", 3);
			}
		}
	}
	
	void gameCrashed()
	{
		 GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",3);
	}
	void gameCompleted()
	{
		GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",1);
	}
}
