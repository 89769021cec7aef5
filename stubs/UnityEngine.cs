// Stand-in for the Unity engine: the members that the scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public static GameObject Instantiate(GameObject original)
		{
			// Unlike Unity, which names the copy with a "(Clone)" suffix, the copy keeps the
			// original name; each component is a shallow member copy.
			var g = new GameObject(original.name) { tag = original.tag };
			g.transform = (Transform)original.transform.CopyTo(g);
			g.components = original.components.ConvertAll(c => c.CopyTo(g));
			return g;
		}

		public static void Destroy(GameObject obj, float t = 0) => obj.death = Math.Min(obj.death, SceneManager.time + t);
	}

	public class GameObject : Object
	{
		public string name, tag;
		public Transform transform;
		internal List<Component> components = new();
		internal float death = float.MaxValue;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, AddComponent calls no Awake or OnEnable here; the first Tick calls
			// Start.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => SceneManager.objects.Find(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject g)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = g;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool started;
		IEnumerator routine;
		float wait;

		internal object Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

		internal void Tick()
		{
			if (!started)
			{
				started = true;
				routine = Call("Start") as IEnumerator;
			}
			else wait -= Time.deltaTime;
			// Unlike Unity, a coroutine resumes before Update rather than after it, and pauses
			// while the behaviour is disabled, since Frame skips Tick then.
			if (routine != null && wait <= 0)
				if (routine.MoveNext()) wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
				else routine = null;
			Call("Update");
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Transform parent;

		/// <summary>
		/// Unlike Unity, the parent's rotation and scale are ignored, and Rotate has an empty body.
		/// </summary>
		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

		public void Rotate(float x, float y, float z) { }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// For a zero vector this divides by zero and gives NaN, unlike Unity, which returns a zero
		/// vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 normalized => this * (1 / (float)Math.Sqrt(x * x + y * y));

		public static Vector2 operator *(Vector2 a, float d) => new Vector2 { x = a.x * d, y = a.y * d };
	}

	public struct Ray
	{
		public Vector3 direction;
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
	}

	public static class Random
	{
		static readonly System.Random random = new();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60, unlike Unity, where it varies per frame.
		/// </summary>
		public const float deltaTime = 1f / 60;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool isPlaying = true;

		public static void Quit() => isPlaying = false;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool pressed;

		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 p) => new Ray { direction = new Vector3((p.x - 400) / 520, (p.y - 300) / 520, 1) };

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			return new Vector3(400 + 520 * d.x / d.z, 300 + 520 * d.y / d.z, d.z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Unlike Unity, mass is taken as 1, and no body in this stub has gravity.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider : Component
	{
		public float radius;
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public Object clip;

		/// <summary>
		/// Unlike Unity, isPlaying stays true because no clip ever ends.
		/// </summary>
		public void Play() => isPlaying = true;

		public static void PlayClipAtPoint(Object clip, Vector3 position)
		{
			var g = new GameObject("One shot audio");
			g.AddComponent<AudioSource>().Play();
			Destroy(g, 1);
		}
	}

	public static class Resources
	{
		public static Dictionary<string, Object> assets = new();

		public static Object Load(string path) => assets.GetValueOrDefault(path);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static List<GameObject> objects = new();
		public static Dictionary<string, Action> scenes = new();
		internal static float time;
		static HashSet<(Collider, Collider)> contacts = new();

		public static void LoadScene(string name)
		{
			objects.Clear();
			// Unlike Unity, where loading finishes on the next frame, the old objects go and the
			// new scene is built at once.
			scenes[name]();
		}

		public static List<T> Live<T>() => objects.FindAll(g => g.activeSelf).ConvertAll(g => g.GetComponent<T>()).FindAll(c => c != null);

		public static void Frame()
		{
			// Unlike Unity, Update runs before movement and collision messages, and collisions
			// fire between any two colliders, with or without a Rigidbody.
			foreach (var g in objects.FindAll(g => g.activeSelf))
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour b && b.enabled) b.Tick();
			foreach (var b in Live<Rigidbody>()) b.transform.localPosition += b.velocity * Time.deltaTime;
			foreach (var b in Live<Rigidbody2D>()) b.transform.localPosition += new Vector3(b.velocity.x, b.velocity.y, 0) * Time.deltaTime;
			var colliders = Live<Collider>();
			HashSet<(Collider, Collider)> touching = new();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					Send(a, b);
					Send(b, a);
				}
			contacts = touching;
			objects.RemoveAll(g => g.death <= time);
			time += Time.deltaTime;
		}

		static void Send(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			foreach (var c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour m)
					m.Call(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)other : new Collision { gameObject = other.gameObject });
		}
	}
}
