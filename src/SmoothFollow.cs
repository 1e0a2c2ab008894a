using UnityEngine;

/// <summary>
/// Sits on "Main Camera": stands distance behind and height above its target and looks at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	public void SetTarget(Transform t){
		target = t;
	}

	void LateUpdate () {
		if(!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
