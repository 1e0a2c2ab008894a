/*
 * Runs a level session. Start empties the objective text so it can be typed out later, loads the
 * dialog sprites and sounds, clears the static pause and game-over flags, and starts a Timer sized
 * by scene index. Other scripts end the level by sending GameOverMessage to the main camera: 1
 * wins, 2 is time up, 3 a crash, 4 a violation. Each ending freezes time, pauses the timer, hides
 * the controls and fills the game-over dialog; a win also adds score and unlocks the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	string message;
	public Text Message;
	public GameObject PauseButton, PauseDialoge, GameControls;
	public GameObject TimeGameOver,ScoreGameOver,GameOverDialoge,GameOverImage;
	/// <summary>
	/// These flags are static, so every script reads one shared state; Start clears them because
	/// static values persist across scene loads.
	/// </summary>
	public static bool IsGamePaused;
	public GameObject Nextbutton;
	public static bool IsGameOver;
	Sprite crashed,timesUp,voilation;
	Button pausebutton;
	public bool flight;
	private Timer t;
	public static int[] TimerPerlevel;
	public GameObject[] Trailers;
	public GameObject[] cars; 
	AudioSource audiosource;
	AudioClip win, failed;
	bool showads;
	string carName, TrailerName;
	public int counter = 0;
	public GameObject objective;
	public  bool trailer_look;
	bool started;
	public GameObject help;
	public AudioClip type_sound;
	public GameObject vehicle, runningCar, crashedCar,arrow,TowParking, extraCar;
	
	// Use this for initialization
	void Start () {
		counter = 0;
		started = false;
		objective = GameObject.Find("Objective");
		// The inspector text is kept in message and the label emptied, so Start_display can type
		// it out one character at a time.
		message = Message.text;
		Message.text = null;
		objective.SetActive (false);
		crashed = Resources.Load<Sprite>("Dialogs/crashed");
		voilation = Resources.Load<Sprite>("Dialogs/voilation");
		timesUp = Resources.Load<Sprite>("Dialogs/TIMES-UP");
		cars = GameObject.FindGameObjectsWithTag("playercar");
		carName = PlayerPrefs.GetString("carName");
		TrailerName = PlayerPrefs.GetString("TrailerName");
		audiosource = gameObject.AddComponent<AudioSource>();
		audiosource.rolloffMode = AudioRolloffMode.Linear;
		win = Resources.Load<AudioClip>("Sounds/mission_complete");
		failed = Resources.Load<AudioClip>("Sounds/fail");
		
		IsGameOver = false;
		IsGamePaused = false;
		pausebutton= PauseButton.GetComponent<Button>();
		GameObject t1 = new GameObject("Timer");
		t=t1.AddComponent<Timer>();
		TimerPerlevel = new int[] { 100, 100, 100, 150, 150, 150, 150, 150, 150, 150 };
		// Scene index minus 4 picks the entry: scene 4 gets 100 seconds and scene 7 gets 150.
		createTimer(TimerPerlevel[Application.loadedLevel - 4]);
		if(Application.platform == RuntimePlatform.Android){
			AdsTest.ShowLeadboltAudioAD ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PauseGame()
	{
		if(Application.platform == RuntimePlatform.Android){
			AdsTest.Toggle_ads ();
		}
		if (IsGameOver == false && IsGamePaused == false)
		{
			IsGamePaused = true;
			PauseDialoge.SetActive(true);
			// Scaled time stays at 0 through scene loads, so ResumeGame, RestartGame, NextButton
			// and MainMenuButton each set it back to 1.
			Time.timeScale = 0;
		}
	}
	public void ResumeGame()
	{
		IsGamePaused = false;
		PauseDialoge.SetActive(false);
		Time.timeScale = 1;
	}
	public void RestartGame()
	{
		if(Application.platform == RuntimePlatform.Android){
			AdmobAd.Instance().LoadInterstitialAd(false);
		}
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
		
	}
	public void NextButton()
	{
		if(Application.platform == RuntimePlatform.Android){
			AdmobAd.Instance().LoadInterstitialAd(false);
		}
		Time.timeScale = 1;
		
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void MainMenuButton() {
		Time.timeScale = 1;
		
		Application.LoadLevel(1);
	}
	
	private Timer createTimer(int time)
	{
		t.SetTimeDuration(time);
		t.Start();
		return t;
	}
	
	public void GameOverMessage(int messageID)
	{
		if(Application.platform == RuntimePlatform.Android){
			AdsTest.ShowChatboost ();
		}
		// Any id other than 1 to 4 does nothing beyond the Android ad call.
		if (messageID == 1)
		{
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge(null);
			audio.PlayOneShot(win);
			GameControls.SetActive(false);
			showads = false;
		}
		if (messageID == 2)
		{
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge(timesUp);
			GameControls.SetActive(false);
			showads = false;
			
		}
		if (messageID == 3)
		{
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge(crashed);
			GameControls.SetActive(false);
			showads = false;
		}
		if (messageID == 4)
		{
			audio.PlayOneShot(failed);
			IsGameOver = true;
			Time.timeScale = 0;
			t.pause();
			Createdialoge(voilation);
			GameControls.SetActive(false);
			showads = false;
		}
	}
	
	
	void Createdialoge(Sprite obj)
	{
		if (obj == null)
		{
			GameOverDialoge.SetActive(true);
			TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
			ScoreGameOver.GetComponent<Text>().text = ScoreCalculator().ToString();
			// "levels" holds the highest unlocked level number, which is the scene index minus 3;
			// winning scene 5 while it is 1 or 2 sets it to 3.
			if (PlayerPrefs.GetInt("levels", 1) <= Application.loadedLevel - 3)
			{
				PlayerPrefs.SetInt("levels", (Application.loadedLevel - 3) +1);
			}
			// Scenes below 13 offer Next; from scene 13 on, the button is hidden.
			if(Application.loadedLevel < 13){
				Nextbutton.SetActive(true);
			}
			else{
				Nextbutton.SetActive(false);
			}
		}
		else
		{
			GameOverDialoge.SetActive(true);
			TimeGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Seconds").ToString() + " Sec";
			ScoreGameOver.GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
			
			GameOverImage.GetComponent<Image>().sprite = obj;
			Nextbutton.SetActive(false);
		}
	}
	int ScoreCalculator()
	{
		// A win adds 1000: 0 becomes 1000 and 1000 becomes 2000. A stored 0 and an unset key both
		// give 1000.
		int i = PlayerPrefs.GetInt("Score") == 0 ? 1000 : PlayerPrefs.GetInt("Score") + 1000;
		PlayerPrefs.SetInt("Score", i);
		return i;
	}
	
	void carActive(){
		foreach (GameObject thisCar in cars)
		{
			if(carName != thisCar.name){
				thisCar.SetActive(false);
			}
		}
	}
	void trailerActive(){
		foreach (GameObject t in Trailers)
		{
			if(TrailerName != t.name){
				t.SetActive(false);
			}
		}
	}

	public void showObjective(){
		StartCoroutine (Start_display ());
	}

	void camLook(){
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (GameObject.Find (carName).transform);
		if(carName=="Car0"){
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 7;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3;
		} else {
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 8;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3;
		}
	}

	public IEnumerator Start_display() {


		objective.SetActive (true);

		// counter starts at 0 from Start; each step waits 0.1 seconds of scaled time, appends the
		// next character and plays the typing sound.
		while(message.Length > counter)
		{
			yield return new WaitForSeconds(0.1f);
			Message.text = Message.text + message[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(type_sound);
		}
		// Once the whole text is shown, the vehicles are swapped at once, and driving comes back
		// 1.5 seconds later through hideObjective.
		setVehicle ();
		Invoke ("hideObjective",1.5f);

		yield return null;
	}

	void hideObjective(){
		objective.SetActive (false);
		GameControls.SetActive (true);
		vehicle.GetComponent<CarController>().enabled =true;
		vehicle.GetComponent<RotationCarController>().enabled =true;
		
	}

	/// <summary>
	/// Replaces the running car with the crashed one, shows the tow parking and arrow, and frames
	/// the tow vehicle 8 back and 2.5 up.
	/// </summary>
	void setVehicle(){
		extraCar.SetActive (false);
		runningCar.SetActive (false);
		crashedCar.SetActive (true);
		TowParking.SetActive (true);
		arrow.SetActive (true);
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (vehicle.transform);
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 8;
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 2.5f;
	}
}
