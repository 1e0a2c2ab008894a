/*
 * Runs the driving scripts through simulated frames: the level timer, the touch steering wheels of
 * both car controllers, front-wheel steer and reset, the chase camera, the walker who boards the
 * tractor, and a waypoint walker. Each test builds its objects with the SceneTest helpers (Make,
 * Level, Frames, Drag) and sets Input and the scripts' fields the way a host would. It then
 * advances whole frames and reads back the fields, transforms and PlayerPrefs the scripts wrote.
 * WheelCar is shared set-up for the three CarControllerV2 wheel tests.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
	[Fact]
	public void TimerKeepsTheSecondsAndEndsTheLevelWhenTimeIsUp()
	{
		GameController game = Level(4);
		Timer timer = GameObject.Find("Timer").GetComponent<Timer>();
		// After 199 frames the timer has stored 50 in the Seconds pref. Pausing then keeps the
		// outcome at playing through 400 more frames.
		Frames(199);
		Assert.Equal(50, PlayerPrefs.GetInt("Seconds"));
		timer.pause();
		Frames(400);
		Assert.Equal("playing", Outcome(game));
		// Start resumes the count rather than restarting it: 200 more frames add another 50, so
		// the TIMES-UP dialog arrives with Seconds at 100, not 50.
		timer.Start();
		EndsAfter(200, game, "Dialogs/TIMES-UP");
		Assert.Equal(100, PlayerPrefs.GetInt("Seconds"));
	}

	/// <summary>
	/// Shared wheel set-up: a camera named hcamera, then one object carrying CarControllerV2, the
	/// Rotation wheel and a Rigidbody. One frame is run before returning, so a test's first drag
	/// lands on a car that has already had a frame.
	/// </summary>
	static CarControllerV2 WheelCar()
	{
		Make<Camera>("hcamera");
		CarControllerV2 car = Make<CarControllerV2>("car");
		car.gameObject.AddComponent<Rotation>();
		car.gameObject.AddComponent<Rigidbody>();
		Frames(1);
		return car;
	}

	[Fact]
	public void WheelDraggedRoundItsCentreSteersAndSpringsBack()
	{
		CarControllerV2 car = WheelCar();
		// Ten angles from 90 down to 0 are expected to leave steerInput at 80/270, about 0.296.
		Drag(90, 80, 70, 60, 50, 40, 30, 20, 10, 0);
		Assert.Equal(80 / 270f, car.steerInput, 4);
		// Releasing the wheel springs it back. The first frame takes steerInput from 80/270 to
		// 66/270, a step of 14. Five more steps of 14 would pass centre (66, 52, 38, 24, 10, -4),
		// so the expected exact 0 shows the return stops at centre.
		Input.touches = new Touch[0];
		Frames(1);
		Assert.Equal(66 / 270f, car.steerInput, 4);
		Frames(5);
		Assert.Equal(0, car.steerInput);
	}

	[Fact]
	public void WheelStopsAtAFullLockAndIgnoresTouchesOffIt()
	{
		CarControllerV2 car = WheelCar();
		// The drag wraps past -150 to 150 and keeps going, more than a full lock. The next
		// stationary frame must still read exactly 1, the clamp.
		Drag(90, 60, 30, 0, -30, -60, -90, -120, -150, 150, 120, 90, 60, 30, 0, -30, -60, -90, -120, -150);
		Input.touches[0].phase = TouchPhase.Stationary;
		Frames(1);
		Assert.Equal(1, car.steerInput);
		Input.touches = new Touch[0];
		Frames(30);
		// After release and 30 idle frames, a touch begins at (600, 400) and moves to (650, 300).
		// It must leave steerInput at 0, because it starts off the wheel.
		Input.touches = new[] { new Touch { position = new Vector2(600, 400), phase = TouchPhase.Began } };
		Frames(1);
		Input.touches[0].phase = TouchPhase.Moved;
		Input.touches[0].position = new Vector2(650, 300);
		Frames(2);
		Assert.Equal(0, car.steerInput);
	}

	[Fact]
	public void WheelFollowsTheHorizontalAxisInTheEditor()
	{
		// In the editor the wheel reads the Horizontal axis. Holding it at -1 for 10 frames
		// reaches -80/270, the same size of turn as the touch drag, mirrored.
		Application.platform = RuntimePlatform.WindowsEditor;
		CarControllerV2 car = WheelCar();
		Input.axes["Horizontal"] = -1;
		Frames(10);
		Assert.Equal(-80 / 270f, car.steerInput, 4);
	}

	[Fact]
	public void WheelOfTheOtherCarSetsItsSteerThroughTheDivider()
	{
		// RotationCarController writes the tractor's steer instead. The same ten-angle drag gives
		// 80/18, about 4.444, where CarControllerV2 got 80/270.
		CarController car = Make<CarController>("tractor");
		car.gameObject.AddComponent<RotationCarController>();
		Frames(1);
		Drag(90, 80, 70, 60, 50, 40, 30, 20, 10, 0);
		Assert.Equal(80 / 18f, car.steer, 4);
	}

	[Fact]
	public void CarsTurnTheirFrontWheelsAndResetStopsThem()
	{
		// Both controllers share one object and Rigidbody. After a frame, CarController copies
		// steer 12 straight to its front wheel, while CarControllerV2 turns steerInput 0.5 into 15
		// degrees, a factor of 30.
		CarController car = Make<CarController>("car");
		CarControllerV2 other = car.gameObject.AddComponent<CarControllerV2>();
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		car.frontWheels = new[] { Make<WheelCollider>() };
		other.frontWheels = new[] { Make<WheelCollider>() };
		car.frontWheels[0].motorTorque = 300;
		car.steer = 12;
		other.steerInput = 0.5f;
		Frames(1);
		Assert.Equal(12, car.frontWheels[0].steerAngle);
		Assert.Equal(15, other.frontWheels[0].steerAngle);
		body.velocity = new Vector3(0, 0, 9);
		// resetCar must, by the next frame, zero the front wheel's steer, the motor torque of 300
		// set above, and the 9-unit velocity. CarControllerV2.Reset is checked for steer and
		// velocity only.
		car.resetCar();
		Frames(1);
		Assert.Equal(0, car.frontWheels[0].steerAngle);
		Assert.Equal(0, car.frontWheels[0].motorTorque);
		Assert.Equal(0, body.velocity.magnitude);
		body.velocity = new Vector3(0, 0, 9);
		other.Reset();
		Frames(1);
		Assert.Equal(0, other.frontWheels[0].steerAngle);
		Assert.Equal(0, body.velocity.magnitude);
	}

	[Fact]
	public void CameraStandsBehindAndAboveItsTarget()
	{
		SmoothFollow follow = Make<SmoothFollow>("Main Camera");
		Transform car = new GameObject("car").transform;
		// The target at (0, 0, 10) faces +z, so distance 5 and height 2 put the camera at z 5 and
		// y 2.
		car.position = new Vector3(0, 0, 10);
		follow.SetTarget(car);
		follow.distance = 5;
		follow.height = 2;
		Frames(1);
		Assert.Equal("(0.0, 2.0, 5.0)", At(follow.transform.position));
		// The truck at the origin, turned 90 degrees about y, faces +x, so the camera goes 5 back
		// along -x to (-5, 2, 0). Its forward (0.9, -0.4, 0) is the direction (5, -2, 0) to the
		// truck, normalised and rounded.
		Transform truck = new GameObject("truck").transform;
		truck.Rotate(0, 90, 0);
		follow.SetTarget(truck);
		Frames(1);
		Assert.Equal("(-5.0, 2.0, 0.0)", At(follow.transform.position));
		Assert.Equal("(0.9, -0.4, 0.0)", At(follow.transform.forward));
	}

	[Fact]
	public void WalkerReachingTheTractorHandsControlToIt()
	{
		// Named scene objects the boarding path touches are created first; backbody is where the
		// walker ends up parented.
		GameObject camera = new GameObject("Main Camera");
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		GameObject backbody = new GameObject("backbody");
		new GameObject("slope");
		new GameObject("Controls");
		new GameObject("Parking").transform.position = new Vector3(50, 0, 5.9f);
		Joystick joystick = Make<Joystick>("Single JoystickWhole");
		CarController tractor = Make<CarController>("tractor");
		RotationCarController wheel = tractor.gameObject.AddComponent<RotationCarController>();
		// The tractor starts kinematic with its controller and wheel disabled; boarding is
		// expected to turn all three around.
		tractor.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		tractor.enabled = wheel.enabled = false;
		Make<Rigidbody>("troly").isKinematic = true;
		LoadAnimal walker = Make<LoadAnimal>("farmer");
		walker.gameObject.AddComponent<CharacterController>();
		walker.gameObject.AddComponent<Animation>();
		walker.joystick = joystick;
		walker.arrow = Make<ArrowLook>("arrow").gameObject;
		walker.target = new GameObject("target");
		walker.target.transform.position = new Vector3(0, 0, 2);
		// A touch beginning at (100, 190) pushes the joystick to y 0.9 and starts the walk
		// animation. The walker is still enabled after the third frame and hands over on the
		// fourth.
		Input.touches = new[] { new Touch { position = new Vector2(100, 190), phase = TouchPhase.Began } };
		Frames(1);
		Assert.Equal(0.9f, joystick.position.y, 4);
		Assert.Equal("walk", walker.animation.playing);
		Input.touches[0].phase = TouchPhase.Stationary;
		Frames(2);
		Assert.True(walker.enabled);
		Frames(1);
		Assert.False(walker.enabled);
		// On handover the walker rides on backbody, the joystick is hidden and zeroed, the tractor
		// drives with physics on, and the camera follows it from distance 20.
		Assert.Same(backbody.transform, walker.transform.parent);
		Assert.False(joystick.gameObject.activeSelf);
		Assert.Equal(0, joystick.position.y);
		Assert.True(tractor.enabled && wheel.enabled && !tractor.rigidbody.isKinematic);
		Assert.Same(tractor.transform, follow.target);
		Assert.Equal(20, follow.distance);
		Frames(1);
		Assert.Equal("(1.0, 0.0, 0.0)", At(walker.arrow.transform.forward));
	}

	[Fact]
	public void WalkerWalksItsWaypointLoopFacingAhead()
	{
		// At speed 2, 50 frames of 0.02 cover exactly the 2 units from the origin to waypoint a at
		// (0, 0, 2).
		CharactersScript walker = Make<CharactersScript>("citizen1");
		walker.speed = 2;
		walker.waypoints = new[] { new GameObject("a").transform, new GameObject("b").transform, new GameObject("c").transform };
		walker.waypoints[0].position = new Vector3(0, 0, 2);
		walker.waypoints[1].position = new Vector3(2, 0, 2);
		Frames(50, 0.02f);
		Assert.Equal("(0.0, 0.0, 2.0)", At(walker.transform.position));
		Assert.Equal("(0.0, 0.0, 1.0)", At(walker.transform.forward));
		// 126 more frames take the walker through b and the third waypoint, left at the origin,
		// and back onto the leg towards a, again facing +z.
		Frames(126, 0.02f);
		Assert.Equal("(0.0, 0.0, 0.1)", At(walker.transform.position));
		Assert.Equal("(0.0, 0.0, 1.0)", At(walker.transform.forward));
	}
}
