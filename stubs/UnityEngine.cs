// Stand-in for the Unity engine: only the members that the game calls, run frame by frame by Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's part: frames, invokes, taps and scene loads.
	public static class Engine
	{
		public const float step = 0.02f;
		public static Action<string> sceneLoaded;
		public static List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		static List<Later> invokes = new List<Later>();
		static Vector3? tap;

		class Later { public MonoBehaviour target; public string method; public float due, rate; }

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			Input.acceleration = new Vector3();
			Application.loadedLevelName = pending = null;
		}

		public static void Tap(float x, float y) => tap = new Vector3(x, y, 0);

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			Input.down = tap != null;
			Input.mousePosition = tap ?? Input.mousePosition;
			tap = null;
			Time.deltaTime = step * Time.timeScale;
			// Awake waits for the first frame after a component is added and runs just before
			// Start, while Unity calls Awake as the component is created.
			List<MonoBehaviour> fresh = Behaviours().FindAll(b => !b.started);
			foreach (MonoBehaviour b in fresh)
				Call(b, "Awake");
			foreach (MonoBehaviour b in fresh)
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (string method in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in Behaviours().FindAll(b => b.started))
					Call(b, method);
			Time.time += Time.deltaTime;
			foreach (Later later in invokes.ToArray())
				if (!objects.Contains(later.target.gameObject))
					invokes.Remove(later);
				else if (later.due <= Time.time)
				{
					if (later.rate <= 0)
						invokes.Remove(later);
					later.due += later.rate;
					Call(later.target, later.method);
				}
			Input.down = false;
			if (pending == null)
				return;
			Application.loadedLevelName = pending;
			pending = null;
			objects.RemoveAll(o => !o.kept);
			sceneLoaded?.Invoke(Application.loadedLevelName);
		}

		static List<MonoBehaviour> Behaviours() => objects.FindAll(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static void Invoke(MonoBehaviour target, string method, float time, float rate) => invokes.Add(new Later { target = target, method = method, due = Time.time + time, rate = rate });

		// By name, private or public, as Unity does.
		internal static bool Call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, null);
			return m != null;
		}
	}

	public class Object
	{
		public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

		/// <summary>
		/// Removal is immediate and a GameObject's children stay behind, while Unity destroys at
		/// the end of the frame and takes the children with it.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (target is Component c)
				c.gameObject.components.Remove(c);
			else
				Engine.objects.Remove((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName)
		{
			if (components.ToArray().Count(c => Engine.Call(c, methodName)) == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		/// <summary>
		/// Here a position ignores the parent, so a child does not move with it as it does in
		/// Unity.
		/// </summary>
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		public Transform parent;
		public Vector3 forward => TransformDirection(new Vector3(0, 0, 1));
		public void Rotate(Vector3 a) => eulerAngles = new Vector3(eulerAngles.x + a.x, eulerAngles.y + a.y, eulerAngles.z + a.z);

		// Turns by eulerAngles: Z, then X, then Y, as Unity does.
		public Vector3 TransformDirection(Vector3 v)
		{
			(v.x, v.y) = Turn(v.x, v.y, eulerAngles.z);
			(v.y, v.z) = Turn(v.y, v.z, eulerAngles.x);
			(v.z, v.x) = Turn(v.z, v.x, eulerAngles.y);
			return v;
		}

		static (float, float) Turn(float a, float b, float degrees)
		{
			double r = degrees * Math.PI / 180;
			return ((float)(a * Math.Cos(r) - b * Math.Sin(r)), (float)(a * Math.Sin(r) + b * Math.Cos(r)));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(), back = new Vector3(0, 0, -1);
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
	}

	public struct Vector2 { public float x, y; }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color { public float a; }

	public static class Time { public static float deltaTime, time, timeScale = 1; }

	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		internal static bool down;
		public static bool GetMouseButtonDown(int button) => down && button == 0;
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.GetValueOrDefault(key) as int? ?? 0;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key, string defaultValue) => values.GetValueOrDefault(key) as string ?? defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class Application
	{
		public static string loadedLevelName;
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) => Engine.pending = name;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>
	/// True on the frame of a tap inside the rect, while Unity's GUI.Button answers when the mouse
	/// is released.
	/// </summary>
	public static class GUI { public static bool Button(Rect position, string text) => Input.down && position.Contains(Input.mousePosition); }

	public static class Physics
	{
		// The nearest active BoxCollider's box (position -+ localScale / 2) that the ray crosses.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			// Boxes are axis-aligned and sized by localScale alone, and a box around the origin
			// counts as hit at distance 0; Unity ignores colliders that a ray starts inside.
			foreach (GameObject g in Engine.objects.FindAll(o => o.activeInHierarchy && o.GetComponent<BoxCollider>() != null))
			{
				Vector3 c = g.transform.position, h = g.transform.localScale * 0.5f;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (c[i] - h[i] - origin[i]) / direction[i], t2 = (c[i] + h[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public struct RaycastHit { public Transform transform; }

	public class BoxCollider : Component { }

	public class Camera : Component
	{
		public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
	}

	// The ground is the plane y = 0.
	public class CharacterController : Component
	{
		public bool isGrounded => transform.position.y <= 0;
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x + motion.x, Math.Max(p.y + motion.y, 0), p.z + motion.z);
		}
	}

	public static class Mathf { public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value)); }

	public static class AudioListener { public static float volume = 1; }

	public class Texture { }
	public class Sprite { }
	public class GUIStyle { }

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>
		/// Only pixelInset is returned; Unity also places the rect by the transform's position on
		/// the screen.
		/// </summary>
		public Rect GetScreenRect() => pixelInset;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color { a = 1 };
	}

	public class TextMesh : Component { public string text; }
}
