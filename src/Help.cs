/*
 * Steps a tutorial through six panels in a fixed order. Each hide method acts once, and only when
 * every earlier step is done, hiding its panel and showing the next. The indicator step shows the
 * steer panel and hides it two seconds later. That sets the static helped flag, which other
 * scripts check before they accept indicator and camera input.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public GameObject raceHelp;
	public GameObject brakeHelp;
	public GameObject clutchHelp;
	public GameObject gearHelp;
	public GameObject indicatorHelp;
	public GameObject steerHelp;
	private bool race;
	private bool brake;
	private bool clutch;
	private bool gear;
	private bool indicator;
	private bool steer;
	public static bool helped;
	// Use this for initialization
	void Start () {
		race = false;
		brake = false;
		clutch = false;
		gear = false;
		indicator = false;
		steer = false;
		helped = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void racehelpHide(){
		if(!race)
        {
			race = true;
			raceHelp.SetActive(false);
			brakeHelp.SetActive(true);
		}
	}
	public void brakeHelpHide(){
		if(!brake && race)
        {
			brake = true;
			brakeHelp.SetActive(false);
			clutchHelp.SetActive(true);
		}
	}
	public void clutchHelphide(){
		if(!clutch && brake && race)
        {
			clutch = true;
			clutchHelp.SetActive(false);
			gearHelp.SetActive(true);
		}
	}
	public void gearHrlpHide(){
		if(!gear && clutch && brake && race)
        {
			gear = true;
			gearHelp.SetActive(false);
			indicatorHelp.SetActive(true);
		}
	}
	public void indicatorHelpHide()
    {
		if(!indicator && gear && clutch && brake && race)
        {
			indicator = true;
			indicatorHelp.SetActive(false);
			steerHelp.SetActive(true);
			Invoke("steerhelpHide",2.0f);
		}
	}
	/// <summary>
	/// This method has no guard, so calling it directly sets helped at once.
	/// </summary>
	public void steerhelpHide(){
		steerHelp.SetActive(false);
		helped = true;
	}
}
