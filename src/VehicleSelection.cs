/*
 * Level-selection menu: Levels holds one panel per level, shown one at a time and cycled by the
 * arrow buttons. locks marks the levels at or beyond the "levels" preference, the count of
 * unlocked levels. Selecting a level loads scene index level+4, and only for an unlocked level.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {
	public Transform[] Levels; 
	int unlocklevel;
	
	public GameObject Loading;
	int Counter;
	
	public int i;
	public GameObject[] locks;
	public AudioClip click;

	int selectedLevel;
    void Start()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            AdsTest.ShowLeadboltIntertestial();
        }

        // A missing or zero count becomes 1, so the first level is always open.
        if (PlayerPrefs.GetInt("levels",0)==0)
        {
	      PlayerPrefs.SetInt("levels",1);
        }
       unlocklevel = PlayerPrefs.GetInt("levels");
       SetLock();
    }

	// Update is called once per frame
	void Update () {
	
	}

	public void BackButton()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		Application.LoadLevel(Application.loadedLevel-1);
			
	}
	void CheckIFLocked()
	{
		for (int i=0; i<unlocklevel; i++)
		{
			locks[i].SetActive(false);		
		}
	}
	
	
	
	public void Leftbutton()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		if(Counter < Levels.Length)
		{	
			Levels[Counter].gameObject.SetActive(false);
			// Going left from 0 wraps to the last panel.
			if(Counter == 0)
			{
				Counter = Levels.Length;
			}
			Counter--;
			Levels[Counter].gameObject.SetActive (true);

		}
	}
	
	public void Rightbutton()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		
		if(Counter < Levels.Length)
		{	
			Levels[Counter].gameObject.SetActive(false);
			Counter++;
			if(Counter == Levels.Length)
			{
				Counter = 0;
			}
			Levels[Counter].gameObject.SetActive (true);

		}
	}
	
	
	public void SelectLevel()
	{
		// The loop body runs once and then breaks, so the shown level, Counter, is checked.
		for(i=0;i<Levels.Length;)
		{
		selectedLevel =Counter;
		audio.PlayOneShot(click);
		CheckLevelIslocked(selectedLevel);
		break;
	}
		
	}
	public void CheckLevelIslocked(int level)
	{
		audio.PlayOneShot(click);
		if(level < unlocklevel)
		{
			// The chosen level's scene index is saved; for example, level 0 is scene 4.
			PlayerPrefs.SetInt("level",level+4);
			PlayerPrefs.Save();
		Loading.SetActive(true);
           Application.LoadLevel(level+4);
        }
    }
	
	/// <summary>
	/// Locks from index unlocklevel upward are shown; with 2 unlocked, locks[2] is the first one
	/// turned on.
	/// </summary>
	public void SetLock()
	{
		for (int i=unlocklevel;i<locks.Length; i++)
		{
			locks[i].gameObject.SetActive(true);
		}
	}
	public void selectButton()
	{
		audio.PlayOneShot(click);
	}
}
