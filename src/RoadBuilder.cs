using UnityEngine;

public class RoadBuilder : MonoBehaviour {
	private int count;
	public Material[]maters;
	private GameObject[] stones;
	private bool completed;
	// Use this for initialization
	void Start () {
		stones=GameObject.FindGameObjectsWithTag("Stone");
		// count is the number of active Stone objects when the scene starts.
		count=stones.Length;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void OnTriggerEnter(Collider entered){
		if(entered.tag!="Stone") return;
		// Every stone entry decrements count, and the BoxCollider is removed so a stone cannot enter
		// twice. With 10 stones, the tenth entry schedules completion 4.5 seconds later. The
		// completed flag limits this to once.
		count=count-1;
		if(count==0&&!completed){
			completed=true;
			Invoke("gameCompleted",4.5f);
		}
		entered.tag="changed";
		// maters needs at least one element.
		entered.GetComponent<MeshRenderer>().material = maters[0];
		Destroy(entered.GetComponent<BoxCollider>());
	}
	void gameCompleted(){
		GameObject.Find("Controls").SetActive(false);			
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
}
