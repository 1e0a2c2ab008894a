/*
 * Checks how each mission plays out and ends: avalanche rescue, idle animations, the snow plough,
 * watering, dumping, road laying, digging, reaching a goal, the plane landing or crashing, sinking
 * in water, traffic, the fighter and the intro spin. Each test builds only the objects its mission
 * script reads and loads a level. It delivers collisions and triggers with SendMessage, or calls
 * the script's public methods. EndsAfter then requires the given outcome after the given number of
 * frames.
 */
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	[Fact]
	public void AvalancheRescueCallThenCameraPathCompletesTheLevel()
	{
		GameObject heap = new GameObject("heap");
		heap.tag = "heap";
		Parking parking = Make<AudioSource>("Parking").gameObject.AddComponent<Parking>();
		parking.rescueCall = Hidden("rescueCall");
		parking.innerCam = new GameObject("innerCam");
		parking.camPath = Make<CharactersScript>("camPath").gameObject;
		CharactersScript path = parking.camPath.GetComponent<CharactersScript>();
		path.enabled = false;
		path.waypoints = new[] { new GameObject("point").transform };
		path.waypoints[0].position = new Vector3(0, 20, 0);
		parking.car = Make<CarControllerV2>("car").gameObject;
		Rigidbody body = parking.car.AddComponent<Rigidbody>();
		GameController game = Level(6);
		parking.controls = game.GameControls;
		// By the time level 6 is up, the tagged heap has been hidden. The Chassis entering the
		// parking trigger shows it with a 500-mass Rigidbody and plays the glacier sound.
		Assert.False(heap.activeSelf);
		parking.SendMessage("OnTriggerEnter", Make<BoxCollider>("Chassis"));
		Assert.True(heap.activeSelf);
		Assert.Equal(500, heap.GetComponent<Rigidbody>().mass);
		Assert.Equal("Sounds/glacier", parking.audio.lastPlayed.name);
		// With the car moving at 5, the rescue call stays hidden for 15 frames and shows on the
		// 16th. The car is then frozen as kinematic with zero velocity and the controls are
		// hidden.
		body.velocity = new Vector3(0, 0, 5);
		Frames(15);
		Assert.False(parking.rescueCall.activeSelf);
		Frames(1);
		Assert.True(parking.rescueCall.activeSelf && body.isKinematic && !game.GameControls.activeSelf);
		Assert.Equal(0, body.velocity.magnitude);
		// called hides the call and the inner camera and points the camera at the path. The level
		// is won within 20 frames, with the path at height 7.5, short of its point at 20.
		parking.called();
		Assert.False(parking.rescueCall.activeSelf || parking.innerCam.activeSelf);
		Assert.Same(parking.camPath.transform, game.GetComponent<SmoothFollow>().target);
		EndsAfter(20, game, "win");
		Assert.Equal(7.5f, parking.camPath.transform.position.y);
	}

	[Fact]
	public void IdleWaitsForTheClipItChose()
	{
		Animation animation = Make<Animation>("citizen");
		animation.gameObject.AddComponent<RandomAnimation>();
		// The default clip lasts 1, while idle2 and idle3 last 3, and the first frame picks one of
		// those two. After playing is cleared, nothing new starts for 8 frames and a new idle has
		// begun 5 frames later, so the wait follows the chosen clip.
		animation.clip = new AnimationClip { length = 1 };
		animation["idle2"].length = animation["idle3"].length = 3;
		Frames(1);
		Assert.Contains(animation.playing, new[] { "idle2", "idle3" });
		animation.playing = null;
		Frames(8);
		Assert.Null(animation.playing);
		Frames(5);
		Assert.Contains(animation.playing, new[] { "idle2", "idle3" });
	}

	[Fact]
	public void SnowPileGrowsWithItsPathUpToThreeAndBladeSnowFollowsTheTruck()
	{
		// The pile's height grows with how far it has moved: 0 at rest, 1 at 10 units, and capped
		// at 3 at 40 units.
		Snowdrag pile = Make<Rigidbody>("pile").gameObject.AddComponent<Snowdrag>();
		Frames(1);
		Assert.Equal(0, pile.transform.localScale.y);
		pile.transform.position = new Vector3(0, 0, 10);
		Frames(1);
		Assert.Equal(1, pile.transform.localScale.y);
		pile.transform.position = new Vector3(0, 0, 40);
		Frames(1);
		Assert.Equal(3, pile.transform.localScale.y);
		// An untagged object is left alone; once tagged heap, the same collision hides it.
		GameObject heap = new GameObject("heap");
		pile.SendMessage("OnCollisionEnter", new Collision { collider = heap.AddComponent<BoxCollider>(), gameObject = heap });
		Assert.True(heap.activeSelf);
		heap.tag = "heap";
		pile.SendMessage("OnCollisionEnter", new Collision { collider = heap.GetComponent<Collider>(), gameObject = heap });
		Assert.False(heap.activeSelf);

		Rigidbody truck = Make<Rigidbody>("truck");
		ParticleController blade = Make<ParticleController>("blade");
		blade.transform.parent = truck.transform;
		blade.bladeSnow = Hidden("bladeSnow");
		Collider body = Make<BoxCollider>("body");
		body.tag = "Truck";
		// Blade snow shows only while the Truck-tagged body stays in the trigger with the parent
		// truck moving faster than 2. At 2 it stays hidden, at 3 it shows, and leaving hides it.
		truck.velocity = new Vector3(0, 0, 2);
		blade.SendMessage("OnTriggerStay", body);
		Assert.False(blade.bladeSnow.activeSelf);
		truck.velocity = new Vector3(0, 0, 3);
		blade.SendMessage("OnTriggerStay", body);
		Assert.True(blade.bladeSnow.activeSelf);
		blade.SendMessage("OnTriggerExit", body);
		Assert.False(blade.bladeSnow.activeSelf);
	}

	[Fact]
	public void WateringEveryPatchWinsOnceAndTheFieldTurnsTheWaterOn()
	{
		Collider[] patches = { Tagged<BoxCollider>("patch1", "patch"), Tagged<BoxCollider>("patch2", "patch") };
		foreach (Collider patch in patches)
			patch.gameObject.AddComponent<MeshRenderer>().enabled = false;
		CarController tractor = Make<CarController>("tractor");
		RotationCarController wheel = tractor.gameObject.AddComponent<RotationCarController>();
		Rigidbody body = tractor.gameObject.AddComponent<Rigidbody>();
		CropGrowth crops = tractor.gameObject.AddComponent<CropGrowth>();
		ParticleEmitter water = Make<ParticleEmitter>("water");
		crops.waterParticles = new[] { water.gameObject };
		crops.arrow1 = new GameObject("arrow1");
		crops.arrow2 = new GameObject("arrow2");
		GameController game = Level(7);
		Collider field = Tagged<BoxCollider>("field", "field");
		// Entering the field turns the water on and hides the first arrow; leaving turns it off
		// and shows the second.
		crops.SendMessage("OnTriggerEnter", field);
		Assert.True(water.emit && !crops.arrow1.activeSelf);
		crops.SendMessage("OnTriggerExit", field);
		Assert.True(!water.emit && crops.arrow2.activeSelf);
		// In reverse a patch stays unwatered. Forward, the same patch entered twice counts once,
		// since controls stay up. Only the second distinct patch wins, and it also stops the
		// tractor and disables controls and wheel.
		CarController.reverse = true;
		crops.SendMessage("OnTriggerEnter", patches[0]);
		Assert.False(patches[0].GetComponent<MeshRenderer>().enabled);
		CarController.reverse = false;
		crops.SendMessage("OnTriggerEnter", patches[0]);
		crops.SendMessage("OnTriggerEnter", patches[0]);
		Assert.True(patches[0].GetComponent<MeshRenderer>().enabled && game.GameControls.activeSelf);
		body.velocity = new Vector3(0, 0, 4);
		crops.SendMessage("OnTriggerEnter", patches[1]);
		Assert.False(game.GameControls.activeSelf || wheel.enabled);
		Assert.Equal(0, body.velocity.magnitude);
		EndsAfter(18, game, "win");
	}

	[Fact]
	public void DumpedStonesShrinkTheHeapAndTheLastWins()
	{
		Collider[] stones = { Tagged<BoxCollider>("stone1", "Stone"), Tagged<BoxCollider>("stone2", "Stone") };
		foreach (Collider stone in stones)
			stone.gameObject.AddComponent<MeshRenderer>();
		DumperController dumper = Make<DumperController>("dumper");
		dumper.mat = new Material();
		Animation animation = Make<Animation>("anim");
		animation.clip = new AnimationClip { name = "dump" };
		dumper.anim = animation.gameObject;
		ParticleEmitter falling = Make<ParticleEmitter>("falling");
		dumper.fallingMat = falling.gameObject;
		dumper.heap = new GameObject("heap");
		GameController game = Level(8);
		// The road trigger comes first. Then each Stone is retagged changed, loses its
		// BoxCollider, takes the dumper's material and shrinks the heap, from 1 to 0.999 for the
		// first stone. It also plays dump and emits falling particles for one frame.
		dumper.SendMessage("OnTriggerEnter", Make<BoxCollider>("road"));
		dumper.SendMessage("OnTriggerEnter", stones[0]);
		Assert.Equal("changed", stones[0].tag);
		Assert.Null(stones[0].GetComponent<BoxCollider>());
		Assert.Same(dumper.mat, stones[0].GetComponent<MeshRenderer>().material);
		Assert.Equal(0.999f, dumper.heap.transform.localScale.y, 4);
		Assert.True(falling.emit);
		Assert.Equal("dump", animation.playing);
		Frames(1);
		Assert.False(falling.emit);
		// The second and last stone wins after 18 frames and hides the controls.
		dumper.SendMessage("OnTriggerEnter", stones[1]);
		EndsAfter(18, game, "win");
		Assert.False(game.GameControls.activeSelf);
	}

	[Fact]
	public void LaidStonesAreRecolouredAndTheLastWins()
	{
		Collider stone = Tagged<BoxCollider>("stone", "Stone");
		stone.gameObject.AddComponent<MeshRenderer>();
		RoadBuilder road = Make<RoadBuilder>("road");
		road.maters = new[] { new Material() };
		GameController game = Level(9);
		// With its single stone, road laying recolours it with the first material, removes its
		// collider and wins as the last stone.
		road.SendMessage("OnTriggerEnter", Make<BoxCollider>("dumper"));
		road.SendMessage("OnTriggerEnter", stone);
		Assert.Same(road.maters[0], stone.GetComponent<MeshRenderer>().material);
		Assert.Null(stone.GetComponent<BoxCollider>());
		EndsAfter(18, game, "win");
		Assert.False(game.GameControls.activeSelf);
	}

	[Fact]
	public void ExcavatorDigsWithinTwentyAndTheThirdDropWins()
	{
		ExcavatprControl digger = Make<Animation>("Excavator").gameObject.AddComponent<ExcavatprControl>();
		digger.rotateryTop = new GameObject("top");
		digger.bladeParticles = Hidden("particles");
		digger.bladeHeap = Hidden("bladeHeap");
		digger.innerHeap = Hidden("innerHeap");
		digger.outerHeap = new GameObject("outerHeap");
		digger.innerCam = Hidden("innerCam");
		digger.maxRight = 30;
		digger.maxLeft = -60;
		new GameObject("camTrget");
		GameController game = Level(10);
		// Holding right for 100 frames stops at maxRight 30. After a dig and a drop at -40, 20
		// frames clear the blade and inner heaps, and the camera switch works only once
		// Help.helped is set.
		digger.rightDown();
		Frames(100);
		digger.rightUp();
		Assert.Equal(30, digger.currentValue);
		digger.digging();
		digger.currentValue = -40;
		digger.dropping();
		Frames(20);
		Assert.False(digger.bladeHeap.activeSelf || digger.innerHeap.activeSelf);
		digger.camSwitch();
		Assert.False(digger.innerCam.activeSelf);
		Help.helped = true;
		digger.camSwitch();
		Assert.True(digger.innerCam.activeSelf);
		// Three more dig-and-drop cycles fill the inner heap to (0.6, 3, 1.5), empty the outer
		// heap, switch the inner camera off and win 17 frames later.
		for (int drop = 0; drop < 3; drop++)
		{
			digger.currentValue = 0;
			digger.digging();
			digger.currentValue = -40;
			digger.dropping();
			Frames(20);
		}
		Assert.Equal("(0.6, 3.0, 1.5)", At(digger.innerHeap.transform.localScale));
		Assert.Equal("(0.0, 0.0, 0.0)", At(digger.outerHeap.transform.localScale));
		Assert.False(digger.innerCam.activeSelf);
		EndsAfter(17, game, "win");
	}

	[Fact]
	public void ChassisOrFinishReachingTheGoalStopsAndWinsButNotAfterGameOver()
	{
		CarControllerV2 car = Make<CarControllerV2>("car");
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		Collider chassis = Make<BoxCollider>("Chassis");
		chassis.transform.parent = car.transform;
		CarControllerV2 miniTruck = Make<CarControllerV2>("miniTruck");
		miniTruck.gameObject.AddComponent<Rigidbody>();
		Collider load = Tagged<BoxCollider>("load", "Finish");
		load.gameObject.AddComponent<Rigidbody>();
		Reached goal = Make<Reached>("goal");
		HeapReached heapGoal = Make<HeapReached>("heapGoal");
		GameController game = Level(4);
		body.velocity = new Vector3(0, 0, 5);
		car.steerInput = miniTruck.steerInput = 0.5f;
		// The heap goal ignores the car's Chassis, but a Finish-tagged load wins and zeroes
		// miniTruck's steer.
		heapGoal.SendMessage("OnTriggerEnter", chassis);
		Assert.Equal("playing", Outcome(game));
		heapGoal.SendMessage("OnTriggerEnter", load);
		Assert.Equal("win", Outcome(game));
		Assert.Equal(0, miniTruck.steerInput);
		// Once the game is over, the plain goal leaves the car's steer at 0.5. With IsGameOver
		// cleared and controls back, the Chassis reaching it ends the game, hides controls and
		// stops the car.
		goal.SendMessage("OnTriggerEnter", chassis);
		Assert.Equal(0.5f, car.steerInput);
		GameController.IsGameOver = false;
		game.GameControls.SetActive(true);
		goal.SendMessage("OnTriggerEnter", chassis);
		Assert.True(GameController.IsGameOver && !game.GameControls.activeSelf);
		Assert.Equal(0, car.steerInput);
		Assert.Equal(0, body.velocity.magnitude);
	}

	[Fact]
	public void PlaneOverTheRunwayLandsThreeSecondsLater()
	{
		// The plane 10 above a 10-by-10 Finish runway wins 12 frames into level 11, the three
		// seconds of the test name.
		PlaneCollision plane = Make<PlaneCollision>("plane");
		plane.transform.position = new Vector3(0, 10, 0);
		Tagged<BoxCollider>("runway", "Finish").transform.localScale = new Vector3(10, 1, 10);
		GameController game = Level(11);
		EndsAfter(12, game, "win");
	}

	[Fact]
	public void WhateverFallsInTheWaterSinksAndCrashes()
	{
		Drowned water = Make<Drowned>("water");
		// Anything entering water at y -1 is put 8 below it, at -9. The camera stops following,
		// and the crashed dialog comes 8 frames later.
		water.transform.position = new Vector3(0, -1, 0);
		GameController game = Level(4);
		Transform car = new GameObject("car").transform;
		water.SendMessage("OnTriggerEnter", car.gameObject.AddComponent<BoxCollider>());
		Assert.Equal("(0.0, -9.0, 0.0)", At(car.position));
		Assert.False(game.GetComponent<SmoothFollow>().enabled);
		EndsAfter(8, game, "Dialogs/crashed");
	}

	[Fact]
	public void PlaneHittingTheGroundBurnsAndTheWaterDetachesItsCamera()
	{
		Hitting plane = Make<Hitting>("plane");
		plane.fire = Hidden("fire");
		plane.transform.position = new Vector3(0, 0, 100);
		Transform jetCamera = new GameObject("Jet Camera").transform;
		jetCamera.position = new Vector3(0, 4, 90);
		jetCamera.parent = plane.transform;
		GameController game = Level(12);
		// A hill collision shows the fire. A water-tagged collision disables that collider and
		// unparents the Jet Camera, which keeps its world position.
		plane.SendMessage("OnCollisionEnter", new Collision { collider = Make<BoxCollider>("hill") });
		Assert.True(plane.fire.activeSelf);
		Collider water = Tagged<BoxCollider>("sea", "water");
		plane.SendMessage("OnCollisionEnter", new Collision { collider = water });
		Assert.False(water.enabled);
		Assert.Null(jetCamera.parent);
		Assert.Equal("(0.0, 4.0, 90.0)", At(jetCamera.position));
		EndsAfter(12, game, "Dialogs/crashed");
	}

	[Fact]
	public void TrafficDrivesItsWaypointLoopBrakesForCarsAndItsCrashStartsTheObjective()
	{
		TrafficCarController car = Make<Rigidbody>("traffic").gameObject.AddComponent<TrafficCarController>();
		car.gameObject.AddComponent<AudioSource>();
		car.rigidbody.mass = 1000;
		car.enginePower = 500;
		car.Rayheight = 1;
		car.AreaforChangePAth = 1;
		// Target 0 at (10, 0, 10) lies at 45 degrees from the origin, so the car starts facing
		// (0.7, 0, 0.7) with 300 torque on its last wheel. At speed 12 the torque drops to 0
		// within two frames.
		car.wheels = car.tyre = new[] { Make<WheelCollider>().transform, Make<WheelCollider>().transform, Make<WheelCollider>().transform, Make<WheelCollider>().transform };
		car.target = new[] { new GameObject("a").transform, new GameObject("b").transform };
		car.target[0].position = new Vector3(10, 0, 10);
		car.target[1].position = new Vector3(0, 0, 30);
		car.smoke = Hidden("smoke");
		GameController game = Level(4);
		WheelCollider wheel = car.wheels[3].GetComponent<WheelCollider>();
		Assert.Equal(300, wheel.motorTorque);
		Assert.Equal("(0.7, 0.0, 0.7)", At(car.transform.forward));
		car.rigidbody.velocity = new Vector3(0, 0, 12);
		Frames(2);
		Assert.Equal(0, wheel.motorTorque);
		// A car-tagged collider at (5, 1, 5) sits on the car's heading at height 1, the Rayheight.
		// It keeps the torque off and applies 1500 brake torque.
		Tagged<BoxCollider>("other", "car").transform.position = new Vector3(5, 1, 5);
		Frames(1);
		Assert.Equal(0, wheel.motorTorque);
		Assert.Equal(1500, wheel.brakeTorque);
		// Reaching target 0 moves waypoint to 1, and reaching the last target wraps it back to 0.
		car.transform.position = car.target[0].position;
		Frames(1);
		Assert.Equal(1, car.waypoint);
		car.transform.position = car.target[1].position;
		Frames(1);
		Assert.Equal(0, car.waypoint);
		// The bus crash shows smoke and disables the car; the Objective appears on the 14th frame
		// after.
		car.SendMessage("OnTriggerEnter", Make<BoxCollider>("bus"));
		Assert.True(car.smoke.activeSelf && !car.enabled);
		Frames(13);
		Assert.False(GameObject.Find("Objective"));
		Frames(1);
		Assert.True(GameObject.Find("Objective"));
	}

	[Fact]
	public void FighterRunsTurnsAndHisPunchTakesDownACitizenForCash()
	{
		new GameObject("middle");
		MaxController max = Make<CharacterController>("MAX").gameObject.AddComponent<MaxController>();
		Animation animation = max.gameObject.AddComponent<Animation>();
		max.gameObject.AddComponent<AudioSource>();
		max.joystick = Make<Joystick>("joystick");
		animation["Animation3"].length = 0.5f;
		max.cashFall = Make<Animation>("cash").gameObject;
		max.cashFall.animation["coinAnimation"].length = 1;
		max.cashFall.SetActive(false);
		max.citizen1Dead = Hidden("dead");
		CharactersScript citizen = Make<CharacterController>("citizen1").gameObject.AddComponent<CharactersScript>();
		citizen.gameObject.AddComponent<Animation>();
		citizen.enabled = false;
		citizen.transform.position = new Vector3(0, 1, 10);
		// The joystick at (0.6, 0.55) makes MAX run. One frame moves him to z 0.9 and turns him to
		// forward.x 0.0175, about sin of 1 degree.
		max.joystick.position = new Vector2(0.6f, 0.55f);
		Frames(1);
		Assert.Equal("run", animation.playing);
		Assert.Equal("(0.0, 0.0, 0.9)", At(max.transform.position));
		Assert.Equal(0.0175f, max.transform.forward.x, 4);
		max.joystick.position = new Vector2(0, 0);
		// A punch with the citizen 10 away leaves him standing.
		max.punching();
		Assert.Equal("Animation3", animation.playing);
		Frames(1);
		Assert.True(citizen.gameObject.activeSelf);
		// At 2.5 away the punch hides and disables the citizen, places a dead clone where he stood
		// and shows the cash fall. The cash is hidden four frames later, with 500 in Score and one
		// kill.
		citizen.transform.position = new Vector3(0, 1, 2.5f);
		max.punching();
		Frames(1);
		Assert.False(citizen.gameObject.activeSelf || citizen.enabled);
		Assert.Equal("(0.0, 1.0, 2.5)", At(GameObject.Find("dead(Clone)").transform.position));
		Assert.True(max.cashFall.activeSelf);
		Frames(4);
		Assert.False(max.cashFall.activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
	}

	[Fact]
	public void IntroSpinsThenHandsTheWheelAndCameraToTheCar()
	{
		Rotatescript intro = Make<Rotatescript>("intro");
		// At Speed 90 the intro faces +x after 3 frames. Controls, arrow and wheel stay off
		// through frame 31 and come on at frame 32, when the camera follows the car at distance 10
		// and height 6.
		intro.Speed = 90;
		intro.controls = Hidden("controls");
		intro.arrow = Hidden("arrow");
		intro.target = Make<CarControllerV2>("car").gameObject;
		Rotation wheel = intro.target.AddComponent<Rotation>();
		wheel.enabled = false;
		GameController game = Level(4);
		Frames(3);
		Assert.Equal("(1.0, 0.0, 0.0)", At(intro.transform.forward));
		Frames(28);
		Assert.False(intro.controls.activeSelf || wheel.enabled);
		Frames(1);
		Assert.True(intro.controls.activeSelf && intro.arrow.activeSelf && wheel.enabled);
		SmoothFollow follow = game.GetComponent<SmoothFollow>();
		Assert.Same(intro.target.transform, follow.target);
		Assert.Equal(10, follow.distance);
		Assert.Equal(6, follow.height);
	}
}
