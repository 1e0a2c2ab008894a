using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>An empty scene per test, and the objects that scenes hold, made through the engine stand-in.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		GameController.IsGameOver = GameController.IsGamePaused = Help.helped = CarController.reverse = false;
	}

	protected static T Make<T>(string name = "object") where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static T Tagged<T>(string name, string tag) where T : Component, new()
	{
		T component = Make<T>(name);
		component.tag = tag;
		return component;
	}

	protected static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	protected static void Frames(int count, float deltaTime = 0.25f)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(deltaTime);
	}

	/// <summary>"Main Camera" with GameController and the UI it names, started in the given scene.</summary>
	protected static GameController Level(int scene = 4)
	{
		Application.loadedLevel = scene;
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SmoothFollow>();
		GameController game = camera.AddComponent<GameController>();
		game.Message = Make<Text>("Message");
		game.Message.text = "Tow it";
		new GameObject("Objective");
		game.PauseButton = Make<Button>("PauseButton").gameObject;
		game.PauseDialoge = Hidden("PauseDialoge");
		game.GameControls = new GameObject("Controls");
		game.TimeGameOver = Make<Text>("Time").gameObject;
		game.ScoreGameOver = Make<Text>("Score").gameObject;
		game.GameOverImage = Make<Image>("Image").gameObject;
		game.GameOverDialoge = Hidden("GameOverDialoge");
		game.Nextbutton = Hidden("Next");
		Frames(1);
		return game;
	}

	/// <summary>The vector to one decimal, as "(x, y, z)".</summary>
	protected static string At(Vector3 v)
	{
		return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", Math.Round(v.x, 1) + 0.0, Math.Round(v.y, 1) + 0.0, Math.Round(v.z, 1) + 0.0);
	}

	/// <summary>"playing", "win", or the game-over picture's name.</summary>
	protected static string Outcome(GameController game)
	{
		if (!GameController.IsGameOver)
			return "playing";
		Assert.True(game.GameOverDialoge.activeSelf);
		Sprite picture = game.GameOverImage.GetComponent<Image>().sprite;
		return picture == null ? "win" : picture.name;
	}

	/// <summary>Still playing one frame before the last of these frames, and then ended so.</summary>
	protected static void EndsAfter(int frames, GameController game, string outcome)
	{
		Frames(frames - 1);
		Assert.Equal("playing", Outcome(game));
		Frames(1);
		Assert.Equal(outcome, Outcome(game));
	}

	/// <summary>A finger that lands on the steering wheel at the first angle (degrees round its
	/// centre, 120, 165 on the 800 x 480 screen) and drags through the others, a frame each.</summary>
	protected static void Drag(params int[] angles)
	{
		for (int i = 0; i < angles.Length; i++)
		{
			double radians = angles[i] * Math.PI / 180;
			Vector2 point = new Vector2(120 + 60 * (float)Math.Cos(radians), 165 + 60 * (float)Math.Sin(radians));
			Input.touches = new[] { new Touch { position = point, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } };
			Frames(1);
		}
	}
}
