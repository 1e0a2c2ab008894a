// The start: does the host's part for the first level. Unity would load scene 4 and run it; here
// the Unity engine stand-in (stubs/UnityEngine) holds the objects that the scripts look for, and
// this program steps the frames, puts a finger on the steering wheel, moves the car as the physics
// engine would, sends the parking trigger and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(0.02f);
	}

	static void Main()
	{
		Application.loadedLevel = 4;
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();
		GameController game = mainCamera.AddComponent<GameController>();
		game.Message = Make<Text>("Message");
		game.Message.text = "Drive the car into the parking.";
		new GameObject("Objective");
		game.PauseButton = Make<Button>("PauseButton").gameObject;
		game.PauseDialoge = new GameObject("PauseDialoge");
		game.GameControls = new GameObject("Controls");
		game.TimeGameOver = Make<Text>("TimeGameOver").gameObject;
		game.ScoreGameOver = Make<Text>("ScoreGameOver").gameObject;
		game.GameOverImage = Make<Image>("GameOverImage").gameObject;
		game.GameOverDialoge = new GameObject("GameOverDialoge");
		game.Nextbutton = new GameObject("Nextbutton");
		game.PauseDialoge.SetActive(false);
		game.GameOverDialoge.SetActive(false);
		game.Nextbutton.SetActive(false);

		GameObject car = new GameObject("Car0");
		car.tag = "playercar";
		CarControllerV2 controller = car.AddComponent<CarControllerV2>();
		controller.frontWheels = new[] { Make<WheelCollider>("WheelFL"), Make<WheelCollider>("WheelFR") };
		foreach (WheelCollider wheel in controller.frontWheels)
			wheel.transform.parent = car.transform;
		car.AddComponent<Rotation>();
		Rigidbody body = car.AddComponent<Rigidbody>();
		Collider chassis = Make<BoxCollider>("Chassis");
		chassis.transform.parent = car.transform;
		Make<Camera>("hcamera");
		Reached parking = Make<Reached>("Parking");
		parking.transform.position = new Vector3(0, 0, 30);
		parking.gameObject.AddComponent<BoxCollider>();
		follow.SetTarget(car.transform);
		Frames(1);

		// A finger lands on top of the wheel (centre 120, 165 on the 800 x 480 screen) and drags it
		// clockwise a quarter turn; then it lets go and the wheel springs back.
		for (int angle = 90; angle >= 0; angle -= 10)
		{
			double radians = angle * Math.PI / 180;
			Vector2 point = new Vector2(120 + 60 * (float)Math.Cos(radians), 165 + 60 * (float)Math.Sin(radians));
			Input.touches = new[] { new Touch { position = point, phase = angle == 90 ? TouchPhase.Began : TouchPhase.Moved } };
			Frames(1);
			Console.WriteLine("steerInput " + controller.steerInput.ToString("0.000") + ", front wheels at " + controller.frontWheels[0].steerAngle.ToString("0.0") + " degrees");
		}
		Input.touches = new Touch[0];
		Frames(10);
		Console.WriteLine("released, steerInput " + controller.steerInput.ToString("0.000"));

		// The car drives at 10 units a second until its chassis enters the parking.
		body.velocity = new Vector3(0, 0, 10);
		while (Vector3.Distance(car.transform.position, parking.transform.position) > 1)
		{
			car.transform.position = car.transform.position + body.velocity * 0.02f;
			Frames(1);
		}
		parking.SendMessage("OnTriggerEnter", chassis);
		Frames(1);

		Console.WriteLine("game over dialog shown: " + game.GameOverDialoge.activeSelf);
		Console.WriteLine("time: " + game.TimeGameOver.GetComponent<Text>().text);
		Console.WriteLine("score: " + game.ScoreGameOver.GetComponent<Text>().text);
		Console.WriteLine("next shown: " + game.Nextbutton.activeSelf);
		Console.WriteLine("unlocked levels: " + PlayerPrefs.GetInt("levels"));
		Console.WriteLine("car speed: " + body.velocity.magnitude);
	}
}
