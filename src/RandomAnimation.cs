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
			transform.animation.Play("idle"+ Random.Range(2,4));
			played=true;
			// The delay uses the default clip's length, not the clip just chosen.
			Invoke("playNext",transform.animation.clip.length);
			
		}
	}
	void playNext()
	{
		played=false;
	}
}
