/*
 * Turns drags on an on-screen steering wheel, or the editor's Horizontal axis, into a wheel angle
 * in degrees and feeds it to a CarControllerV2 as steerInput every frame. Update sends mouse or
 * touch events to OnDown, OnDrag and OnUp, which share the touch point and angle fields, and
 * OnDrag adds the change in angle around the wheel's center to total. After release, Update eases
 * total back to zero by a fixed step per frame. OnGUI clamps total to ±270 and draws the wheel
 * texture rotated by it. Pause stops input handling and drawing but not the steerInput write.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{

	public Camera hcamera;
	private bool flag;
	bool isMouseUp;
	/// <summary>
	/// steeringRect is where the wheel is drawn; steeringRect2 is the larger area, starting at the
	/// screen's left edge, in which a touch may grab the wheel.
	/// </summary>
	Rect steeringRect;
	Rect steeringRect2;
	public Texture2D texture_steering;
	float stx;
	float sty;
	public CarControllerV2 CCV;
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;
	/// <summary>
	/// total is the wheel angle in degrees; clockwise drags raise it.
	/// </summary>
	float total;
	float prevtotal;
	bool isClockwise;
	bool isPaused;
	int Platform;
	RaycastHit hit;
	RaycastHit hit2;
	/// <summary>
	/// Index of the touch that began on the wheel; only that index's Ended or Canceled phase
	/// releases the wheel.
	/// </summary>
	int steeringTouchPoint;

	public void Pause(bool val)
	{
		isPaused = val;
	}

	void Start()
	{
		texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		CCV = transform.GetComponent<CarControllerV2> ();
		sty = Utils.getY(250);
		stx = Utils.getX(55);
		flag = false;
		steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width) - 125, Utils.getX(texture_steering.height) - 125);
		steeringRect2 = new Rect(0, sty - 30, Utils.getX(texture_steering.width + 60), Utils.getY(texture_steering.height + 140));
		Platform = (int)Application.platform;
		// When several cameras are named "hcamera", the last one in the list is kept.
		for (int i = 0; i < Camera.allCameras.Length; i++) {
			if (Camera.allCameras [i].name == "hcamera") {
				hcamera = Camera.allCameras [i];
			}
		}
	}

	void Update()
	{
		if (!isPaused)
		{
			Ray finalPoint;
			int howManyFingersTouch = Input.touchCount;
			if (hcamera)
			{
				finalPoint = hcamera.ScreenPointToRay(Input.mousePosition);
			}

			if (Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
			{
				if (Input.GetAxis("Horizontal") > 0)
				{
					isMouseUp = false;
					// Each frame the axis is held turns the wheel by the axis value times 8
					// degrees, e.g. +8 at full right.
					total = (total + ((Input.GetAxis("Horizontal") * 8)));				
				}
				if (Input.GetAxis("Horizontal") < 0)
				{
					isMouseUp = false;
					total = (total + ((Input.GetAxis("Horizontal") * 8)));
				}
				else if (Input.GetAxis("Horizontal") == 0)
				{

				}

				if (Input.GetMouseButtonDown(0))
				{
					OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}

				// GetMouseButton is also true on the press frame, so OnDrag runs right after
				// OnDown; its angle matches the one OnDown stored, so it adds nothing.
				if (Input.GetMouseButton(0) == true)
				{
					OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				else if (Input.GetMouseButtonUp(0))
				{			
					OnUp();
				}
			}
			else
			{
				// With no finger down the wheel is released, which also covers touches lost
				// without an Ended phase.
				if (howManyFingersTouch == 0)
					OnUp();
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touchPoint = Input.GetTouch(i);
					finalPoint = hcamera.ScreenPointToRay(touchPoint.position);
				
					if (touchPoint.phase == TouchPhase.Began && isInBounds(touchPoint.position))
					{
						OnDown(touchPoint.position);
						this.steeringTouchPoint = i;

					}
					if (touchPoint.phase == TouchPhase.Moved && isInBounds(touchPoint.position))
					{
						OnDrag(touchPoint.position);
					}
					else if (touchPoint.phase == TouchPhase.Ended)
					{
						if (i == this.steeringTouchPoint)
						{
							OnUp();
						}
					}
					else if (touchPoint.phase == TouchPhase.Canceled)
					{
						if (i == this.steeringTouchPoint)
						{
							OnUp();
						}
					}
				}
			}



			// Return to center: with a step of 14, a total of 20 goes to 6 and then to 0, where
			// isMouseUp clears and the easing stops.
			if (this.isMouseUp)
			{

				if (this.total > 0)
				{
					this.total = this.total - Utils.getX(14);
					if (this.total < 0)
					{
						this.total = 0;
						isMouseUp = false;
					}
				}
				else if (this.total < 0)
				{
					this.total = this.total + Utils.getX(14);
					if (this.total > 0)
					{
						this.total = 0;
						isMouseUp = false;
					}
				}
			}
		}

		// With total clamped to ±270, full lock gives a steerInput of ±1 and 135 degrees gives
		// 0.5.
		CCV.steerInput = (total / 270);
	}

	private bool isInBounds(Vector2 position)
	{
		// Screen positions count y from the bottom and GUI rects count it from the top, so y is
		// flipped before the test.
		Vector2 touchPos = new Vector2(position.x, Screen.height - position.y);
		return steeringRect2.Contains(touchPos);
	}

	void OnDown(Vector2 touch)
	{
		this.isMouseUp = false;
		this.p1 = touch;
		// The wheel center is converted to bottom-up screen coordinates so it matches the touch
		// position.
		this.angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2((this.stx + (this.steeringRect.width / 2)), Screen.height - (this.sty + (this.steeringRect.height / 2))), this.p1);
	}

	void OnDrag(Vector2 touch)
	{
		// The angle is measured to p1, the position saved by the previous call, and p1 only takes
		// the new touch at the end, so each call adds the turn between the two earlier points.
		this.angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2, Screen.height - (this.sty + this.steeringRect.height / 2)), this.p1);

		// Clamping happens before the step is added, so total can pass ±270 by one step until the
		// next clamp.
		if (this.total > 270)
		{
			this.total = 270;
		}
		if (this.total < -270)
		{
			this.total = -270;
		}
		int actualAngle = (int)this.angle1;
		int currentAngle = (int)this.angle2;
		if (actualAngle != currentAngle)
		{
			// Steps count only when both angles lie on the same side of the center's horizontal
			// line, and a drag crossing it adds nothing for that step. Below the center, -30 to
			// -40 adds 10; above it, 30 to 20 also adds 10; both are clockwise turns.
			if (actualAngle < 0 && currentAngle < 0)
			{
				this.total += Mathf.Abs(currentAngle) - Mathf.Abs(actualAngle);
			}
			if (actualAngle > 0 && currentAngle > 0)
			{
				this.total += Mathf.Abs(actualAngle) - Mathf.Abs(currentAngle);
			}
			
			// isClockwise records whether the last counted step raised or lowered total.
			if (this.total >= this.prevtotal)
			{
				this.isClockwise = true;
			}
			else if (this.total <= this.prevtotal)
			{
				this.isClockwise = false;
			}


			this.prevtotal = this.total;
		}
		this.angle1 = this.angle2;	 
		this.p1 = touch;
	}

	void OnUp()
	{
		// Release keeps the last measured angle, and isMouseUp starts the easing back to zero in
		// Update.
		this.angle1 = this.angle2;
		this.isMouseUp = true;
	}

	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		var xDiff = p2.x - p1.x;
		var yDiff = p2.y - p1.y;
		// Atan2 gives the angle in degrees between -180 and 180, counterclockwise from the
		// positive x axis.
		return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
	}

	void OnGUI()
	{
		if (!isPaused)
		{
			if (this.total > 270)
				this.total = 270;
			if (this.total < -270)
				this.total = -270;
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32(255, 255, 255, 255);

			
			// The rotation applies to the GUI drawing that follows, about the wheel center in GUI
			// coordinates.
			GUIUtility.RotateAroundPivot(this.total, new Vector2(this.stx + this.steeringRect.width / 2, this.sty + this.steeringRect.height / 2));
			if (!GameController.IsGameOver && !GameController.IsGamePaused)
			{
				GUI.DrawTexture(this.steeringRect, this.texture_steering);
			}
		}
	}
}
