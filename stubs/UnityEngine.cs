// Stand-in for the Unity engine: only the members the game's scripts call, and the player loop
// (Engine.Step) that the engine itself would run. Nothing is drawn; there is no physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This is only a null check; Unity's operator also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Clone(source.transform, null);
			return copy as T ?? copy.components[source.components.IndexOf(original as Component)] as T;
		}

		static GameObject Clone(Transform t, Transform parent)
		{
			// The copy keeps the source's name and its Awake is not called, unlike Unity, which
			// appends (Clone) and calls Awake on an active copy.
			GameObject g = new GameObject(t.gameObject.name) { tag = t.gameObject.tag, activeSelf = t.gameObject.activeSelf };
			g.transform.position = t.position;
			g.transform.parent = parent;
			foreach (Component c in t.gameObject.components.Skip(1))
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				k.transform = g.transform;
				if (k is MonoBehaviour b) b.started = false;
				g.components.Add(k);
			}
			foreach (Transform child in t.children) Clone(child, g.transform);
			return g;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			transform.transform = transform;
			components.Add(transform);
			Engine.scene.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Awake runs at once, even on an inactive object; Unity waits until the object is first
		/// active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, transform = transform };
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToList()) received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string path)
		{
			Transform found = null;
			IEnumerable<Transform> level = Engine.scene.Select(g => g.transform).Where(t => t.parent == null);
			// A plain name is matched only among root objects here, while Unity's Find searches
			// the whole hierarchy for it.
			foreach (string part in path.TrimStart('/').Split('/'))
			{
				found = level.FirstOrDefault(t => t.gameObject.name == part && t.gameObject.activeSelf);
				if (found == null) return null;
				level = found.children;
			}
			return found.gameObject;
		}

		/// <summary>
		/// An undefined tag gives null here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// There is no enabled flag, so Engine.Step starts and updates each behaviour on an active
		/// object; Unity skips disabled ones.
		/// </summary>
		internal bool started;

		public void StartCoroutine(string methodName, object value) => Engine.Resume((IEnumerator)Engine.Method(this, methodName).Invoke(this, new[] { value }));

		public void Invoke(string methodName, float time) => Engine.At(time, () => Engine.Call(this, methodName));
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;

		public Vector3 position
		{
			// There is no rotation or scale: unlike Unity, the world position is only the sum of
			// local positions up the parent chain.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public void Set(float x, float y, float z) => this = new Vector3(x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float la = Length(a), lb = Length(b);
			Vector3 ua = la == 0 ? a : a / la, ub = lb == 0 ? b : b / lb;
			double angle = Math.Acos(Math.Clamp(ua.x * ub.x + ua.y * ub.y + ua.z * ub.z, -1, 1));
			float sin = (float)Math.Sin(angle);
			Vector3 direction = sin < 1e-6f ? ua + (ub - ua) * t : (ua * (float)Math.Sin((1 - t) * angle) + ub * (float)Math.Sin(t * angle)) / sin;
			return direction * (la + (lb - la) * t);
		}

		static float Length(Vector3 v) => (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);

		/// <summary>A critically damped spring, solved exactly over one frame.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unity's version approximates this exponential with a polynomial and clamps to a
			// maxSpeed; this one does neither.
			float omega = 2 / smoothTime, offset = current - target, decay = (float)Math.Exp(-omega * Time.deltaTime);
			float k = (currentVelocity + omega * offset) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * k) * decay;
			return target + (offset + k) * decay;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float time, deltaTime;
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			Engine.scene.Clear();
			Engine.timers.Clear();
			loadedLevel = index;
			Debug.Log("LoadLevel " + index);
		}
	}

	/// <summary>Not Unity's API: the player loop, which the example and the tests drive.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(float due, Action act)> timers = new List<(float due, Action act)>();

		/// <summary>One frame: Start, then Update, on the behaviours active in the hierarchy, then the timers due.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			List<MonoBehaviour> live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) Call(b, "Update");
			foreach (var timer in timers.Where(t => t.due < Time.time).OrderBy(t => t.due).ToList())
				if (timers.Remove(timer)) timer.act();
		}

		/// <summary>Runs the action on the first frame later than delay seconds of game time from now.</summary>
		internal static void At(float delay, Action action) => timers.Add((Time.time + delay, action));

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) At((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(routine));
		}

		internal static MethodInfo Method(object target, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = target.GetType(); type != null; type = type.BaseType)
				if (type.GetMethod(name, flags) is MethodInfo m) return m;
			return null;
		}

		internal static bool Call(object target, string name, object value = null)
		{
			MethodInfo m = Method(target, name);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return m != null;
		}
	}
}
