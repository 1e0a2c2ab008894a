using UnityEngine;

/// <summary>
/// On-screen stick. A touch that begins inside touchZone (screen coordinates) is followed, and
/// position is its offset from the zone's centre, each axis -1..1.
/// </summary>
public class Joystick : MonoBehaviour {

	public Vector2 position;
	public Rect touchZone = new Rect(0, 0, 200, 200);
	int fingerId = -1;
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < Input.touchCount; i++){
			Touch touch = Input.GetTouch(i);
			if(touch.phase == TouchPhase.Began && fingerId == -1 && touchZone.Contains(touch.position))
				fingerId = touch.fingerId;
			if(touch.fingerId != fingerId)
				continue;
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				ResetJoystick();
			}
			else{
				position = new Vector2(Mathf.Clamp((touch.position.x - touchZone.x) / touchZone.width * 2 - 1, -1, 1),
					Mathf.Clamp((touch.position.y - touchZone.y) / touchZone.height * 2 - 1, -1, 1));
			}
		}
	}

	public void ResetJoystick(){
		position = new Vector2(0, 0);
		fingerId = -1;
	}
}
