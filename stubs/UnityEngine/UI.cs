// Stand-in for the Unity engine: the UnityEngine.UI components and UnityEngine.Events event that
// src/ uses. Nothing is drawn; a button's onClick is invoked by whoever presses it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToList())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
