/*
 * Main menu buttons, each playing a click sound. On Android, Start loads and shows a bottom banner
 * and an interstitial and sets up several ad services. It then alternates between two video ad
 * calls on successive launches through the "ads_vid" flag. While the exit dialog is open, Play,
 * More and the exit prompt are ignored; the dialog's Yes quits and No hides it.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {

	public GameObject Play;
	public GameObject Exit;
	GameObject Rate;
	public GameObject More;
	
	public Camera ControllerCamera;
	RaycastHit hit;
	public AudioClip click;
	public GameObject exitDailog;
	public GameObject yes;
	public GameObject no;
	// Use this for initialization
	
	void Start () {

		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.Bottom);
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().ShowInterstitialAd();

			AdsTest.InitializeUnityAds (false);
			AdsTest.InitializeAdsColony();
			AdsTest.ResetToggles();
			AdsTest.InitializeChartboost();

			// A missing key reads as 0, so the first launch takes this branch and flips the flag
			// to 1.
			if(PlayerPrefs.GetInt("ads_vid")==0)
			{
				StartCoroutine(AdsTest.displayunityads());
				PlayerPrefs.SetInt("ads_vid",1);
			}
			else
			{
				StartCoroutine(AdsTest.DisplayColonyAds());
				PlayerPrefs.SetInt("ads_vid",0);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Playbutton() // play the game
	{
		if(!exitDailog.activeSelf)
		{
			audio.PlayOneShot(click);
			Application.LoadLevel(2);
		}
	}
	public void ExitbuttonYes()
	{
		audio.PlayOneShot(click);
		Application.Quit();
	}
	
	public void ExitbuttonNo(){
		audio.PlayOneShot(click);
		exitDailog.SetActive(false);
	}
	public void rateGame(){
		audio.PlayOneShot(click);
		Application.OpenURL("market://details?id=com.example.towTruck.car.transport");	
	}
	public void moreGames(){
		if(!exitDailog.activeSelf)
		{
			audio.PlayOneShot(click);
			Application.OpenURL("https://play.google.com/store/apps/developer?id=IxdeLio");
		}
	}
	public void confomExit()
	{
		if(!exitDailog.activeSelf)
		{
			audio.PlayOneShot(click);
			exitDailog.SetActive(true);
		}
		
	}
}
