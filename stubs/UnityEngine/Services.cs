// Stands in for the Unity engine: time, input, platform, screen, saved settings, physics queries and drawing.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host: the keys held, the tilt, the fingers and the mouse.
	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static Vector3 acceleration, mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown;

		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public static class Screen
	{
		public const int width = 1920, height = 1080;
	}

	// Kept in a small file of key=value lines, so the values outlive a run.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read()
		{
			return File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key) { return Read().GetValueOrDefault(key); }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// Every collider is a sphere; the nearest one in front of the origin is hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			direction = direction.normalized;
			foreach (Collider collider in Engine.Components<Collider>())
			{
				Vector3 toCenter = collider.transform.position - origin;
				float along = Vector3.Dot(toCenter, direction);
				float inside = collider.radius * collider.radius - Vector3.Dot(toCenter, toCenter) + along * along;
				float distance = along - System.MathF.Sqrt(inside);
				if (inside >= 0 && distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.point = origin + direction * distance;
				}
			}
			return nearest < float.MaxValue;
		}
	}

	// The renderer's part: nothing is drawn.
	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
