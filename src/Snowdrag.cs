/*
 * Adds each frame's movement to a running distance and sets the y scale to distance/10, capped at
 * 3, which is reached after 30 units. Objects tagged "heap" that it touches are hidden.
 */
using UnityEngine;

public class Snowdrag : MonoBehaviour {

    private Vector3 startposition;
    private float distancecovered;

	// Use this for initialization
	void Start ()
    {
        startposition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
    {
        
            // The lowered center of mass is reapplied every frame.
            transform.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -5, 0);
            distancecovered = distancecovered + (transform.position - startposition).magnitude;
            transform.localScale = new Vector3(2, Mathf.Clamp(distancecovered / 10, 0, 3), 2);
            startposition = transform.position;
            
        
	}

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "heap")
        {
            collision.gameObject.SetActive(false);
        }
    }
}
