/*
 * Each "Stone" collider entering this trigger lowers a count taken at start, and the last one
 * brings game-over message 1 after 4.5 seconds. Every stone also starts the falling-material
 * emitter, loses its box collider, and takes the new material and tag. It shrinks the heap
 * slightly, and the animation plays on the first stone only.
 */
using UnityEngine;

public class DumperController : MonoBehaviour {

	public Material mat;
	public GameObject anim;
	public GameObject fallingMat;
	bool started;
	bool animated;
	bool completed = false;
	float xx,yy,zz;
	public GameObject heap;
	int count;
	private GameObject[] stones;
	// Use this for initialization
	void Start () {
		animated = false;
		xx = 0.7f;
		yy = 1f;
		zz = 0.35f;
		stones = GameObject.FindGameObjectsWithTag ("Stone");
		count = stones.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider entered){
		// Only colliders tagged "Stone" are counted.
		if(entered.tag!="Stone") return;
		count--;
		// The completed flag keeps the delayed message from being scheduled twice.
		if (count == 0 && !completed)
		{
            completed = true;
            Invoke("gameCompleted", 4.5f);
		}
		started = true;
		fallingMat.GetComponent<ParticleEmitter>().emit = true;
		Destroy(entered.GetComponent<BoxCollider>());
		decrement();
		if(!animated)
        {
			animated = true;
			anim.GetComponent<Animation>().Play();
		}
		entered.GetComponent<MeshRenderer>().material = mat;
		// Retagging makes the same stone fail the tag check above if it enters again.
		entered.tag = "changed";
		Invoke("showOff",0.25f);
	}
	void OnCollisionStay(Collision collisionInfo){
		
		foreach(ContactPoint contact in collisionInfo.contacts){
			// The emitter can also stop early, when a contact pairs a "Truck" collider on this
			// body with a "road" collider.
			if(contact.thisCollider.tag=="Truck" && contact.otherCollider.tag =="road" && started)
            {
                started = false;
				fallingMat.GetComponent<ParticleEmitter>().emit = false;
			}
		}
	}
	void decrement(){
		// Each stone cuts x by 0.0005, y by 0.001 and z by 0.0005 from 0.7, 1 and 0.35; shrinking
		// stops once any limit is reached.
		if(started && xx>0.2 && yy>0.1 && zz > 0.1){
			xx -=0.0005f;
			yy -=0.001f;
			zz -=0.0005f;
			heap.transform.localScale = new Vector3(xx,yy,zz);
		}
	}
	void showOff(){
		fallingMat.GetComponent<ParticleEmitter>().emit = false;
	}
    void gameCompleted()
    {
        GameObject.Find("Controls").SetActive(false);
        GameObject.Find("Main Camera").SendMessage("GameOverMessage", 1);
    }
}
