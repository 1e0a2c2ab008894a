using UnityEngine;

/// <summary>
/// Turns the arrow to face its target each frame.
/// </summary>
public class ArrowLook : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		if(target)
			transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
