/*
 * Level-select screen backed by PlayerPrefs: "levels" counts unlocked levels and "level" keeps the
 * last scene index chosen. Start seeds the count to 1 and shows a lock on every level at or past
 * it. A pick loads scene level + 4 only if that level is unlocked.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{

    public Transform[] Levels;
		
		private RaycastHit hit;
		private int  CurrentlevelNumber;
		private int unlocklevel;
	[HideInInspector]
		public  int i;
		public Transform[] locks;
		public GameObject BackButton;
		public AudioClip touch;
		public GameObject Loading;
		private int selectedLevel;
    void Start()
    {

				if(Application.platform == RuntimePlatform.Android)
				AdsTest.ShowLeadboltIntertestial();
				// A 0 or a missing key both mean first run, so level 0 starts unlocked.
				if (PlayerPrefs.GetInt("levels",0)==0) {
						PlayerPrefs.SetInt ("levels",1);
				} 
				unlocklevel=PlayerPrefs.GetInt("levels");
				SetLock();
				selectedLevel = 0;
    }

    void Update()
    {


				
    }

	public void CheckLevelIslocked(int level){
		audio.PlayOneShot(touch);
	
		// With unlocklevel 2, level 1 loads scene 5, while level 2 does nothing.
		if(level < unlocklevel){
			PlayerPrefs.SetInt("level",level+4);
			PlayerPrefs.Save();
			Loading.SetActive(true);
			Application.LoadLevel(level+4);
		}
		
	
	}
	public void SetLock(){
		for(int Temp=unlocklevel; Temp<locks.Length; ++Temp)
		{
			locks[Temp].gameObject.SetActive(true);
		}
	}

	public void selectLevel()
	{	
		
		// The break stops the loop after index 0, so level 0 is the only one checked, and an empty
		// Levels checks none.
		for(  i=0; i<Levels.Length; ++i){
			
		
				selectedLevel = i;
				audio.PlayOneShot(touch);
				CheckLevelIslocked(selectedLevel);
			break;
			
	
		
		}	
	
	}
	
	

	
	public void backButton()
	{
		audio.PlayOneShot(touch);
		Application.LoadLevel(Application.loadedLevel-1);
	}

	public void selectButton(){
		Application.LoadLevel(PlayerPrefs.GetInt("level",0));
		Debug.Log(PlayerPrefs.GetInt("levels",0));
	}
}
