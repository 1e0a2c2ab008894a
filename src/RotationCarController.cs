/*
 * Drives a CarController from an on-screen steering wheel. Drags around the wheel's center, or the
 * editor's Horizontal axis, change total, an angle in degrees, and each change is written to the
 * car as steer = total / divider. Update sends mouse or touch input to OnDown, OnDrag and OnUp,
 * which share the touch point and angle fields, and after release it eases total back to zero.
 * steer changes only where the code writes it, so OnGUI's clamp of total to ±270 reaches the car
 * at the next write. OnGUI draws the rotated wheel whenever the game is neither over nor paused.
 */
using UnityEngine;

public class RotationCarController : MonoBehaviour {

	private bool flag;
	bool isMouseUp;
	Rect steeringRect;
	/// <summary>
	/// steeringRect is the drawn wheel; steeringRect2, wider and starting at the left screen edge,
	/// is the area where a touch can grab it.
	/// </summary>
	Rect steeringRect2;
	public Texture2D texture_steering;
	float stx;
	float sty;
	CarController carScript;
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;
	float total;
	float prevtotal;
	bool isClockwise;
	bool isPaused;
	int Platform;
	RaycastHit hit;
	RaycastHit hit2;
	int steeringTouchPoint;

	/// <summary>
	/// Only Update checks isPaused; OnGUI draws regardless of it.
	/// </summary>
	void Pause(bool val)
	{
		isPaused = val;
	}

	void Start () {
		texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		sty = Utils.getY(250);
		stx = Utils.getX(55);
		flag = false;
		// The CarController is looked up by type name and must be on the same object, since its
		// steer and divider are used on every change.
		carScript = (CarController)transform.GetComponent("CarController");
		steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width) - 125, Utils.getX(texture_steering.height) - 125);
		steeringRect2=new Rect(0, sty-30, Utils.getX(texture_steering.width+60), Utils.getY(texture_steering.height + 140));
		Platform = (int)Application.platform;
	}

	void Update()
	{
		if (!isPaused)
		{
			Ray finalPoint;

			int howManyFingersTouch = Input.touchCount;

			if (Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
			{
				if (Input.GetAxis("Horizontal") > 0)
				{
					isMouseUp = false;
					total = (total + ((Input.GetAxis("Horizontal") * 8)));
					// With a divider of 18, holding full right adds 8 degrees a frame and raises
					// steer by about 0.44.
					carScript.steer = total / carScript.divider;
				
				}
				if(Input.GetAxis("Horizontal") < 0)
				{
					isMouseUp = false;
					total = (total + ((Input.GetAxis("Horizontal") * 8)));
					carScript.steer = total / carScript.divider;
				}
				else if (Input.GetAxis("Horizontal") == 0)
				{

				}

				if (Input.GetMouseButtonDown(0))
				{
					OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}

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
				// No touches means release, which also covers a finger lost without an Ended
				// phase.
				if (howManyFingersTouch == 0)
					OnUp();
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touchPoint = Input.GetTouch(i);				
									
					if (touchPoint.phase == TouchPhase.Began)
					{
						if (isInBounds(touchPoint.position))
						{
							OnDown(touchPoint.position);
							// Only this touch index's Ended or Canceled phase releases the wheel.
							this.steeringTouchPoint = i;
						}
					}
					if (touchPoint.phase == TouchPhase.Moved)
					{
						if (isInBounds(touchPoint.position))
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

			// Eases toward zero: a step of 14 takes total from -20 to -6 and then to 0, where
			// steer becomes 0 and isMouseUp clears.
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
					carScript.steer = total / carScript.divider;					
				}
				else if (this.total < 0)
				{
					this.total = this.total + Utils.getX(14);
					if (this.total > 0)
					{
						this.total = 0;
						isMouseUp = false;
					}
					carScript.steer = total / carScript.divider;					
				}
			}
		}
	}

	private bool isInBounds(Vector2 position)
	{
		// Touch y counts from the bottom and GUI rects from the top, hence the flip.
		Vector2 touchPos = new Vector2(position.x, Screen.height - position.y);
		return steeringRect2.Contains(touchPos);
	}

	void OnDown(Vector2 touch)
	{
		this.isMouseUp = false;
		this.p1 = touch;
		// The wheel center is put in bottom-up screen coordinates to match the touch.
		this.angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2((this.stx + (this.steeringRect.width / 2)), Screen.height - (this.sty + (this.steeringRect.height / 2))), this.p1);
	}

	void OnDrag(Vector2 touch)
	{
		// The angle is to p1, the previous call's position, and p1 is replaced only at the end, so
		// each call counts the turn between the two earlier points.
		this.angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2, Screen.height - (this.sty + this.steeringRect.height / 2)), this.p1);
	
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
			// Only steps with both angles on the same side of the center's horizontal line count;
			// e.g. -30 to -40 below it, or 30 to 20 above it, each add 10, a clockwise turn.
			if (actualAngle < 0 && currentAngle < 0)
			{
				this.total += Mathf.Abs(currentAngle) - Mathf.Abs(actualAngle);
				carScript.steer = total / carScript.divider;
			}
			if (actualAngle > 0 && currentAngle > 0)
			{
				this.total += Mathf.Abs(actualAngle) - Mathf.Abs(currentAngle);
				carScript.steer = total / carScript.divider;
			}
			
			// isClockwise notes whether the last counted step raised or lowered total.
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
		// Release keeps the last angle and starts the easing in Update.
		this.angle1 = this.angle2;
		this.isMouseUp = true;
	}

	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		var xDiff = p2.x - p1.x;
		var yDiff = p2.y - p1.y;
		// Degrees from -180 to 180, counterclockwise from the positive x axis.
		return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
	}

	void OnGUI()
	{
		if (transform != null)
		{
			if (this.total > 270)
				this.total = 270;
			if (this.total < -270)
				this.total = -270;
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			GUI.color = new Color32(255, 255, 255, 255);

			// Later GUI drawing is rotated by total degrees about the wheel center in GUI
			// coordinates.
			GUIUtility.RotateAroundPivot(this.total, new Vector2(this.stx + this.steeringRect.width / 2, this.sty + this.steeringRect.height / 2));
			if (!GameController.IsGameOver && !GameController.IsGamePaused)
				GUI.DrawTexture(this.steeringRect, this.texture_steering);
		}
	}
}
