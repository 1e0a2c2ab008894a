// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members that src/ calls. The scene is the list that Engine keeps.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once in this stub, unlike Unity, which destroys the object
		/// after the current frame's Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				Engine.objects.Remove(gameObject);
			}
			else
				((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}

		/// <summary>Copies a GameObject and its components (fields copied as they are), named "(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only this object's own components are copied, each with all its fields as they
			// stand, unlike Unity, which also clones the child objects. A Component passed in
			// fails this cast here, though Unity accepts one.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component component in source.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// This stub accepts any string, unlike Unity, which throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here, unlike Unity, which calls them as the component is
			// added to an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null)
					return component;
			}
			return default(T);
		}

		/// <summary>Calls the named method on every MonoBehaviour here, enabled or not.</summary>
		public void SendMessage(string methodName, object value)
		{
			// Inactive objects get the message too, and a method that is not found is skipped
			// silently. Unity sends nothing to inactive objects and by default logs an error when
			// no component receives the message.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { behaviour = this, method = methodName, due = Time.time + time });
		}

		/// <summary>Runs the routine to its first yield now; Engine.Step resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Pending { behaviour = this, routine = routine });
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
		}
	}

	/// <summary>World pose is the parent's position plus the parent's rotation times the local
	/// position; parent scale is ignored.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Keeps the world position and rotation.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parentTransform = newParent;
			position = worldPosition;
			rotation = worldRotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - position);
		}
	}
}
