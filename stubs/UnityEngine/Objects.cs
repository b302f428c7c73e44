// Stands in for the Unity engine: scene objects and their components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Only a GameObject can be cloned here, and its children are not copied, unlike Unity,
		/// which also takes a component and copies the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in prefab.components)
				if (!(component is Transform))
					clone.Add((Component)component.MemberwiseClone());
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		/// <summary>
		/// Awake runs at once but OnEnable never does, unlike Unity, which calls it next for an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.Call((MonoBehaviour)component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }
		/// <summary>
		/// Any tag string is accepted, unlike Unity, which throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.tag == tag); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: assigning it keeps localPosition, unlike Unity's setter, which keeps the
		/// world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }
		public static void print(object message) { System.Console.WriteLine(message); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		// The sound device's stand-in: it names the clip it would play.
		public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("sound: " + clip.name); }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
