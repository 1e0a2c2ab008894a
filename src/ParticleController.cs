using UnityEngine;

public class ParticleController : MonoBehaviour {
	public GameObject bladeSnow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerStay(Collider entered)
	{
		if(entered.collider.tag=="Truck"){
			// Snow turns on only above 2 units per second. It stays on until the truck leaves the
			// trigger, even if it slows down.
			if(transform.GetComponentInParent<Rigidbody>().velocity.magnitude>2)
				bladeSnow.SetActive(true);
		}
	}
	
	
	void OnTriggerExit(Collider entered)
	{
		if(entered.collider.tag=="Truck")
			bladeSnow.SetActive(false);
	}
}
