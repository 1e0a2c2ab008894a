/*
 * Counts the tagged targets the vehicle drives over and ends the level when a count reaches zero.
 * Entering a "field" trigger turns on the water emitters and hides both arrows, and leaving it
 * undoes both. Driving forward over a "patch" reveals it, and driving forward over "wheat"
 * destroys it. On the last one, the controls are hidden, the named vehicle is reset and its
 * steering disabled, and 4.5 seconds later the main camera gets game-over message 1.
 */
using UnityEngine;

public class CropGrowth : MonoBehaviour {
	
	/// <summary>
	/// Guards both completion branches, so the delayed game-over is scheduled at most once.
	/// </summary>
	bool completed = false;
	public GameObject[] waterParticles;
	private GameObject[] patches;
	private GameObject[] wheatPlants;
	int patchCount = 1;
    int wheatCount = 1;
	public GameObject arrow1;
	public GameObject arrow2;
	// Use this for initialization
	void Start () {
		patches = GameObject.FindGameObjectsWithTag("patch");
		wheatPlants=GameObject.FindGameObjectsWithTag("wheat");
		// The counts are taken once at start, so only objects carrying the tag at that moment
		// count toward completion.
		patchCount = patches.Length;
        wheatCount = wheatPlants.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider entered){
		if(entered.collider.tag == "field"){
			foreach(GameObject i in waterParticles){
				i.GetComponent<ParticleEmitter>().emit=true;
			}
			
			arrow1.SetActive(false);
			arrow2.SetActive(false);
		}
		else if(!CarController.reverse&&entered.collider.tag == "patch"){
			entered.GetComponent<MeshRenderer>().enabled=true;
			// Untagging stops the same patch from matching again on a later entry and being
			// counted twice.
			entered.collider.tag="Untagged";
			patchCount--;
			if(patchCount==0 &&!completed){
				GameObject.Find("Controls").SetActive(false);
				GameObject.Find("tractor").GetComponent<CarController>().resetCar();
				GameObject.Find("tractor").GetComponent<RotationCarController>().enabled=false;
				completed = true;
				Invoke("gameCompleted",4.5f);
			}
		}
        else if (!CarController.reverse && entered.collider.tag == "wheat")
        {
            Destroy(entered.collider.gameObject);
            wheatCount--;
            if (wheatCount == 0 && !completed)
            {
                GameObject.Find("Controls").SetActive(false);
                GameObject.Find("harvester").GetComponent<CarController>().resetCar();
                GameObject.Find("harvester").GetComponent<RotationCarController>().enabled = false;
                completed = true;
                Invoke("gameCompleted", 4.5f);
            }
        }
	}
	void OnTriggerExit(Collider exit){
		if(exit.collider.tag == "field")
        {
			foreach(GameObject i in waterParticles){
                i.GetComponent<ParticleEmitter>().emit = false;
			}
			arrow1.SetActive(true);
			arrow2.SetActive(true);
		}
	}
	void gameCompleted(){
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",1);
	}
}
