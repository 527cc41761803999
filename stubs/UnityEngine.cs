// Stand-in for the Unity engine (UnityEngine), which is not served by NuGet here.
// It holds only the members the game's scripts call, and the host's part that the
// example and the tests play: Host.NewScene, Host.Frame, Host.Run and the Input fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }
		/// <summary>
		/// Only a null reference gives false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// An object whose behaviours never woke gets no Awake here until the next Host.Frame,
		/// whereas Unity runs Awake and OnEnable during SetActive(true).
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Refresh(this);
		}

		/// <summary>
		/// In this stub, Awake and OnEnable wait for the next Host.Frame; Unity calls them inside
		/// AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Host.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; if (this is MonoBehaviour behaviour) Host.Refresh(behaviour); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, live, started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((this, methodName, Time.time + time));
		}

		internal void Send(string message)
		{
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) { method.Invoke(this, null); return; }
			}
		}
	}

	/// <summary>The host's part: the scene's objects, the frame loop and its invokes.</summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		public static event Action OnNewScene;

		/// <summary>Starts a fresh scene: no objects, a main camera at (0, 0, -10), time 0, empty PlayerPrefs and input.</summary>
		public static void NewScene()
		{
			objects = new List<GameObject>();
			behaviours = new List<MonoBehaviour>();
			invokes = new List<(MonoBehaviour, string, float)>();
			Time.time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			OnNewScene?.Invoke();
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
		}

		/// <summary>Runs one frame: new components wake (Awake, OnEnable, Start), then Update, bodies, invokes.</summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray().Where(b => !b.awake && b.gameObject.activeInHierarchy))
			{
				behaviour.awake = true;
				behaviour.Send("Awake");
				Refresh(behaviour);
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray().Where(b => b.live && !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray().Where(b => b.live && b.started))
			{
				if (behaviour.live) behaviour.Send("Update");
			}
			foreach (GameObject o in objects.ToArray())
			{
				o.GetComponent<Rigidbody2D>()?.Step(deltaTime);
			}
			var due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (var invoke in due) invoke.target.Send(invoke.method);
		}

		/// <summary>Runs frames of 1/60 s for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.CeilToInt(seconds * 60f); i++) Frame();
		}

		internal static void Refresh(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray().Where(b => b.gameObject.transform.IsChildOf(gameObject.transform)))
			{
				Refresh(behaviour);
			}
		}

		internal static void Refresh(MonoBehaviour behaviour)
		{
			bool live = behaviour.awake && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
			if (live == behaviour.live) return;
			behaviour.live = live;
			behaviour.Send(live ? "OnEnable" : "OnDisable");
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 localAngles;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Only the world position is kept across a change of parent; Unity's parent setter also
		/// keeps the world rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		/// <summary>A child turns (z) and scales with its parent about the parent's position, in x and y.</summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.ToWorld(localPosition); }
			set { localPosition = parent == null ? value : parent.ToLocal(value); }
		}

		Vector3 ToWorld(Vector3 local)
		{
			Vector3 p = localPosition + Turn(new Vector3(local.x * localScale.x, local.y * localScale.y, local.z), localAngles.z);
			return parent == null ? p : parent.ToWorld(p);
		}

		Vector3 ToLocal(Vector3 world)
		{
			Vector3 p = Turn((parent == null ? world : parent.ToLocal(world)) - localPosition, -localAngles.z);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z);
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
		}

		public Vector3 localEulerAngles
		{
			get { return localAngles; }
			set { localAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>
		/// Parent and child angles are added per axis here, which matches Unity's composition of
		/// rotations only for turns about z alone.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return parent == null ? localEulerAngles : Vector3.Wrap(parent.eulerAngles + localEulerAngles); }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion localRotation { get { return Quaternion.Euler(localAngles); } }

		/// <summary>
		/// Only direct children with exactly that name are searched; Unity's Find also follows
		/// paths such as "a/b".
		/// </summary>
		public Transform Find(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName);
		}

		internal bool IsChildOf(Transform other)
		{
			for (Transform t = this; t != null; t = t.parent) if (t == other) return true;
			return false;
		}

		internal static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static float Angle(Vector2 from, Vector2 to)
		{
			float d = from.magnitude * to.magnitude;
			if (d < 1e-15f) return 0;
			return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1f, 1f)) * 180 / Math.PI);
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		/// <summary>
		/// Equals uses the same 1e-5 tolerance as ==, here and in Vector3, whereas Unity's Equals
		/// compares the components exactly.
		/// </summary>
		public override bool Equals(object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return $"({x:0.00}, {y:0.00})"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		internal static Vector3 Wrap(Vector3 v) { return new Vector3(Transform.Wrap(v.x), Transform.Wrap(v.y), Transform.Wrap(v.z)); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion Euler(Vector3 e)
		{
			double cx = Math.Cos(e.x * Math.PI / 360), sx = Math.Sin(e.x * Math.PI / 360);
			double cy = Math.Cos(e.y * Math.PI / 360), sy = Math.Sin(e.y * Math.PI / 360);
			double cz = Math.Cos(e.z * Math.PI / 360), sz = Math.Sin(e.z * Math.PI / 360);
			return new Quaternion
			{
				x = (float)(sx * cy * cz + cx * sy * sz),
				y = (float)(cx * sy * cz - sx * cy * sz),
				z = (float)(cx * cy * sz - sx * sy * cz),
				w = (float)(cx * cy * cz + sx * sy * sz)
			};
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		/// <summary>The shortest turn from current to target, in (-180, 180].</summary>
		public static float DeltaAngle(float current, float target) { float d = Transform.Wrap(target - current); return d > 180 ? d - 360 : d; }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The input: the host sets these fields, the scripts read them.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
	}

	/// <summary>Screen to world: world = camera position + (screen - (512, 384)) / 100, z = camera z + screen z.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Unity returns the first enabled camera tagged MainCamera; this stub ignores whether
			// the Camera is enabled.
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x - 512) / 100f, p.y + (screen.y - 384) / 100f, p.z + screen.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3((world.x - p.x) * 100f + 512, (world.y - p.y) * 100f + 384, world.z - p.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Plays nothing here.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Save does nothing, and values live only in memory until Host.NewScene clears them; Unity
		/// writes PlayerPrefs to persistent storage.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int value) ? value : 0; }
	}

	/// <summary>A box of the given size around the object's position (Physics.Linecast reads it).</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour { }

	public class Renderer : Behaviour { }

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	/// <summary>A Dynamic body moves frame by frame under the forces added; a Static one stays put.</summary>
	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Bodies default to Static here, unlike Unity, where a new Rigidbody2D is Dynamic.
		/// </summary>
		public RigidbodyType2D bodyType = RigidbodyType2D.Static;
		Vector2 velocity, force;

		public void AddForce(Vector2 f) { force += f; }

		/// <summary>
		/// Step applies no gravity and treats mass as 1, unlike Unity's Dynamic bodies, which fall
		/// under gravityScale and divide force by mass.
		/// </summary>
		internal void Step(float deltaTime)
		{
			if (bodyType == RigidbodyType2D.Dynamic && gameObject.activeInHierarchy)
			{
				velocity += force * deltaTime;
				transform.position += (Vector3)(velocity * deltaTime);
			}
			force = Vector2.zero;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Whether an enabled collider's box lies on the segment from start to end (in x and y).</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			hit = new RaycastHit();
			// The first hit in object creation order wins here, while Unity reports the hit
			// nearest the start.
			foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
			{
				Collider c = o.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float t0 = 0, t1 = 1;
				if (Clip(start.x, end.x - start.x, min.x, max.x, ref t0, ref t1) && Clip(start.y, end.y - start.y, min.y, max.y, ref t0, ref t1))
				{
					hit.collider = c;
					return true;
				}
			}
			return false;
		}

		static bool Clip(float p, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return p >= min && p <= max;
			float a = (min - p) / d, b = (max - p) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 <= t1;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Writes nothing here, unlike Unity, which logs to the console.
		/// </summary>
		public static void Log(object message) { }
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	/// <summary>The namespace alone: Door077Map names it and uses nothing from it.</summary>
	internal class Namespace { }
}
