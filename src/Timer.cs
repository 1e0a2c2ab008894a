using UnityEngine;

/// <summary>
/// The level timer. While counting it keeps the whole seconds played in "Seconds"; at the duration
/// it stops and reports time up (ID 2) to "Main Camera".
/// </summary>
public class Timer : MonoBehaviour {

	int duration;
	float seconds;
	bool counting;

	public void SetTimeDuration(int time){
		duration = time;
	}

	// GameController calls this, and the engine calls it again as the Start message.
	public void Start () {
		counting = true;
	}

	public void pause(){
		counting = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(counting){
			seconds += Time.deltaTime;
			PlayerPrefs.SetInt("Seconds", (int)seconds);
			if(seconds >= duration){
				counting = false;
				GameObject.Find("Main Camera").SendMessage("GameOverMessage", 2);
			}
		}
	}
}
