using UnityEngine;

public class RandomAnimation : MonoBehaviour {
	private bool played;
	// Use this for initialization
	void Start () {
		played=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!played)
		{
			// The integer Random.Range excludes its maximum, so this plays idle2 or idle3.
			string idle = "idle"+ Random.Range(2,4);
			transform.animation.Play(idle);
			played=true;
			// The delay is the length of the clip just chosen.
			Invoke("playNext",transform.animation[idle].length);
			
		}
	}
	void playNext()
	{
		played=false;
	}
}
