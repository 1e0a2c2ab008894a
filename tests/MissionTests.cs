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
		Assert.False(heap.activeSelf);
		parking.SendMessage("OnTriggerEnter", Make<BoxCollider>("Chassis"));
		Assert.True(heap.activeSelf);
		Assert.Equal(500, heap.GetComponent<Rigidbody>().mass);
		Assert.Equal("Sounds/glacier", parking.audio.lastPlayed.name);
		body.velocity = new Vector3(0, 0, 5);
		Frames(15);
		Assert.False(parking.rescueCall.activeSelf);
		Frames(1);
		Assert.True(parking.rescueCall.activeSelf && body.isKinematic && !game.GameControls.activeSelf);
		Assert.Equal(0, body.velocity.magnitude);
		parking.called();
		Assert.False(parking.rescueCall.activeSelf || parking.innerCam.activeSelf);
		Assert.Same(parking.camPath.transform, game.GetComponent<SmoothFollow>().target);
		Assert.Equal("playing", Outcome(game));
		Frames(19);
		Assert.Equal("playing", Outcome(game));
		Frames(1);
		Assert.Equal("win", Outcome(game));
		Assert.Equal(7.5f, parking.camPath.transform.position.y);
	}

	[Fact]
	public void IdleWaitsForTheClipItChose()
	{
		Animation animation = Make<Animation>("citizen");
		animation.gameObject.AddComponent<RandomAnimation>();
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
		Snowdrag pile = Make<Rigidbody>("pile").gameObject.AddComponent<Snowdrag>();
		Frames(1);
		Assert.Equal(0, pile.transform.localScale.y);
		pile.transform.position = new Vector3(0, 0, 10);
		Frames(1);
		Assert.Equal(1, pile.transform.localScale.y);
		pile.transform.position = new Vector3(0, 0, 40);
		Frames(1);
		Assert.Equal(3, pile.transform.localScale.y);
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
		truck.velocity = new Vector3(0, 0, 2);
		blade.SendMessage("OnTriggerStay", body);
		Assert.False(blade.bladeSnow.activeSelf);
		truck.velocity = new Vector3(0, 0, 3);
		blade.SendMessage("OnTriggerStay", body);
		Assert.True(blade.bladeSnow.activeSelf);
		blade.SendMessage("OnTriggerExit", body);
		Assert.False(blade.bladeSnow.activeSelf);
	}
}
