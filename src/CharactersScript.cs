using UnityEngine;

/// <summary>
/// Walks its object through a loop of waypoints at speed, facing where it goes. It moves through
/// its CharacterController where it has one.
/// </summary>
public class CharactersScript : MonoBehaviour {

	public Transform[] waypoints;
	public float speed = 1.5f;
	int current;
	
	// Update is called once per frame
	void Update () {
		Vector3 toward = waypoints[current].position - transform.position;
		Vector3 step = toward.normalized * speed * Time.deltaTime;
		if(toward.magnitude <= speed * Time.deltaTime){
			step = toward;
			current = (current + 1) % waypoints.Length;
		}
		if(step.magnitude > 0)
			transform.rotation = Quaternion.LookRotation(step);
		CharacterController controller = GetComponent<CharacterController>();
		if(controller)
			controller.Move(step);
		else
			transform.position = transform.position + step;
	}
}
