// Stands in for the Unity engine: the host's loop, which plays the scene's objects frame by frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The running scene; a prefab is taken out of it, its clones are in it.
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static List<(float time, MonoBehaviour behaviour, string method)> invokes = new();
		static HashSet<(Collider, Collider)> touching = new();
		static int frames;

		// One frame of 0.02 s.
		public static void Frame()
		{
			Send("FixedUpdate");
			foreach (Rigidbody body in Components<Rigidbody>())
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			Collider[] colliders = Components<Collider>().ToArray();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
				}
			Send("Update");
			foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.behaviour)
					Call(invoke.behaviour, invoke.method);
			}
			Send("LateUpdate");
			Send("OnGUI");
			Input.touches = Input.touches.Where(t => t.phase < TouchPhase.Ended).Select(t => { t.phase = TouchPhase.Stationary; return t; }).ToArray();
			Time.time = ++frames * Time.deltaTime;
		}

		// Destroys every object of the scene, as a new level load does.
		public static void Clear()
		{
			foreach (GameObject gameObject in Objects.ToList())
			{
				Objects.Remove(gameObject);
				gameObject.destroyed = true;
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				Send(gameObject, "OnDestroy");
			}
		}

		internal static List<T> Components<T>() { return Objects.SelectMany(o => o.components.OfType<T>()).ToList(); }

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				Call(behaviour, message);
			}
		}

		static void Send(GameObject gameObject, string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, message, args);
		}

		// Messages are found by name, private ones too.
		internal static void Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(behaviour, args);
		}
	}
}
