// Stand-in for the Unity engine, not the engine: only the members the game scripts and the start
// call, doing their work plainly in memory so the scripts build and run here. No rendering, audio
// output or physics simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Tests for null only; Unity also gives false for an object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)", false) { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components)
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.activeSelf = false;
			GameObject.Scene.Add(copy);
			copy.SetActive(original.activeSelf);
			return copy;
		}

		/// <summary>
		/// Removes the object at once; Unity destroys it only at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) GameObject.Scene.Remove(go);
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		public static Object FindObjectOfType(Type type) =>
			GameObject.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		/// <summary>The loaded scene's objects (stand-in only; a prefab is not in it).</summary>
		public static readonly List<GameObject> Scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) Scene.Add(this);
		}

		public void SetActive(bool value)
		{
			bool wake = value && !activeSelf;
			activeSelf = value;
			if (wake) foreach (var c in components.ToArray()) c.Enable();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeSelf) c.Enable();
			return c;
		}

		/// <summary>
		/// Transform is not kept in the components list, so GetComponent&lt;Transform&gt;() gives
		/// null here, while Unity returns the object's transform.
		/// </summary>
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message with no receiving method is skipped silently; Unity's SendMessage, by default,
		/// logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
				if (components.Contains(c)) c.Call(methodName);
		}

		internal static IEnumerable<Component> ActiveComponents() => Scene.Where(g => g.activeSelf).SelectMany(g => g.components);

		public static GameObject Find(string name) => Scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public static GameObject FindWithTag(string tag) => Scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		bool awake;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal void Enable()
		{
			if (!GameObject.Scene.Contains(gameObject)) return;
			if (!awake) Call("Awake");
			awake = true;
			Call("OnEnable");
		}

		internal void Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Transform parent;

		/// <summary>
		/// Only the parent reference changes: worldPositionStays is ignored and position is left as
		/// is, unlike Unity, which keeps the world or the local pose as asked.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays) => this.parent = parent;

		public Vector3 TransformDirection(Vector3 v) => rotation * v;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>Degrees; turned about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b;
		public static readonly Color red = new Color { r = 1 }, blue = new Color { b = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"(x:{x}, y:{y}, width:{width}, height:{height})";
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest box the ray enters within maxDistance; a box around the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			direction = direction * (1 / direction.magnitude);
			float best = maxDistance;
			// Each box is tested as axis-aligned at its transform's position; its rotation is
			// ignored, unlike Unity, which tests the rotated collider.
			foreach (var box in GameObject.ActiveComponents().OfType<BoxCollider>())
			{
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float min = box.transform.position[i] - box.size[i] / 2, max = min + box.size[i];
					if (direction[i] == 0)
					{
						if (origin[i] < min || origin[i] > max) far = -1;
						continue;
					}
					float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= best)
				{
					best = near;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>Saved strings, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static void Save() { }
	}

	public enum EventType { Repaint, MouseUp }

	public class Event
	{
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"GUI.DrawTexture {image?.name} {position}");

		/// <summary>
		/// The style is ignored, and a single MouseUp inside the rect is enough; Unity also needs
		/// the mouse to have gone down on the button first.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var e = Event.current;
			return e != null && e.type == EventType.MouseUp
				&& e.mousePosition.x >= position.x && e.mousePosition.x < position.x + position.width
				&& e.mousePosition.y >= position.y && e.mousePosition.y < position.y + position.height;
		}
	}

	public class Texture : Object { }
	public class GUIStyle { }
	public class RuntimeAnimatorController : Object { }
	public class Animator : Component { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

// Empty but for one internal type: a namespace with no type does not reach the scripts.
namespace UnityEngine.SceneManagement
{
	static class SceneManager { }
}
