// Stand-in for the Unity engine: the host's side, not Unity API. Step plays one frame of the
// scene, Reset empties it. Physics messages are the host's to send with SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour behaviour;
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> routines = new List<Pending>();
		static int frame;

		/// <summary>One frame: Start once, Update, LateUpdate, OnGUI on every enabled MonoBehaviour of
		/// every active object, then the due Invokes and coroutines.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> fresh;
			while ((fresh = Running().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour behaviour in fresh)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour behaviour in Running())
					if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
						Call(behaviour, message, null);
			foreach (Pending call in invokes.Where(p => p.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (call.behaviour)
					Call(call.behaviour, call.method, null);
			}
			foreach (Pending routine in routines.Where(p => p.due <= Time.time && p.frame < frame).ToList())
			{
				routines.Remove(routine);
				Resume(routine);
			}
		}

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			frame = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.mouseButton = Input.mouseButtonDown = Input.mouseButtonUp = false;
			Input.axes.Clear();
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevel = 0;
			Application.requestedLevel = -1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.quitRequested = false;
			Application.openedURL = null;
			PlayerPrefs.prefs.Clear();
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		internal static void Resume(Pending routine)
		{
			if (!routine.behaviour || !routine.routine.MoveNext())
				return;
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.due = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
			routines.Add(routine);
		}

		/// <summary>Calls the named method, private ones too, with the value or with none where the
		/// method takes none.</summary>
		internal static object Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
				.OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
