// Stand-in for the Unity engine: assets, animation, sound, particles, cameras and GUI. No
// renderer and no audio device: these keep state, and drawing does nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }

	public class Texture2D : Object
	{
		public int width = 256, height = 256;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float length;
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		// Host side: the clip last started.
		public string playing;

		public bool isPlaying { get { return playing != null; } }

		/// <summary>Made on first use.</summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public void Blend(string animation, float targetWeight, float fadeLength) { playing = animation; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public AudioRolloffMode rolloffMode;
		// Host side: the clip last played.
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		public static Camera[] allCameras
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
		}

		/// <summary>A ray from the camera through the screen point, height as the focal length.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, Screen.height));
		}
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;

		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
