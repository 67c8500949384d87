// Plain stand-in for the Unity engine: the members the project calls, and the engine's loop done plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// The stand-in's own: a host plays frames, keeps prefabs out of the scene, reads what was said.
	public static class Engine {
		class Routine { public object owner; public IEnumerator e; public float at; }
		internal static List<GameObject> objects = new();
		static List<Routine> routines = new();
		static HashSet<MonoBehaviour> awake = new(), started = new();
		public static List<string> said = new();

		public static void Say(string s) { Console.WriteLine(s); said.Add(s); }
		public static GameObject Asset(GameObject g) { objects.Remove(g); return g; }

		public static void Play(float seconds) {
			float end = Time.time + seconds;
			do {
				Time.time += 0.02f;
				Wake();
				var live = Object.FindObjectsOfType<MonoBehaviour>();
				foreach (var b in live) if (started.Add(b)) Call(b, "Start");
				foreach (var b in live) Call(b, "Update");
				foreach (var r in routines.ToArray()) if (routines.Contains(r) && Time.time >= r.at) Next(r);
			} while (Time.time < end);
		}

		internal static void Wake() {
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) if (awake.Add(b)) { Call(b, "Awake"); Call(b, "OnEnable"); }
		}

		/// <summary>
		/// Only non-public instance methods are found, so a public Start, Update or message handler
		/// is never called here. Unity calls them whatever their access.
		/// </summary>
		internal static void Call(MonoBehaviour b, string message) => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);

		internal static void Run(object owner, IEnumerator e) {
			var r = new Routine { owner = owner, e = e };
			routines.Add(r);
			Next(r);
		}

		static void Next(Routine r) {
			if (!r.e.MoveNext()) routines.Remove(r);
			else r.at = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void Stop(object owner) => routines.RemoveAll(r => r.owner == owner);
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var g = new GameObject(original.name + "(Clone)");
			// Only the object's own components are copied here, not its children; Unity clones the
			// whole hierarchy.
			foreach (var c in ((GameObject)original).comps) g.Add((Component)c.MemberwiseClone());
			g.transform.position = position;
			Engine.Wake();
			return g;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().ToArray();
		public static void Destroy(GameObject g) {
			// Destruction here is immediate and leaves child objects in the scene. Unity destroys
			// at the end of the frame and takes the children too.
			foreach (var b in g.comps.OfType<MonoBehaviour>()) { Engine.Call(b, "OnDisable"); Engine.Call(b, "OnDestroy"); Engine.Stop(b); }
			Engine.objects.Remove(g);
		}
	}

	public class GameObject : Object {
		internal List<Component> comps = new();
		public Transform transform;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Deactivating calls no OnDisable here, and OnEnable runs only on an object's first wake.
		/// Unity calls both on every switch.
		/// </summary>
		public void SetActive(bool value) {
			bool wake = value && !activeSelf;
			activeSelf = value;
			if (wake) Engine.Wake();
		}

		public T AddComponent<T>() where T : Component, new() => Add(new T());

		internal T Add<T>(T c) where T : Component {
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName) => comps.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, methodName));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.comps.OfType<T>().ToArray();
		public T GetComponentInParent<T>() => GetComponent<T>() is T c ? c : transform.parent == null ? default : transform.parent.GetComponentInParent<T>();
	}

	// Positions are flat: a parent's transform is not applied to its children.
	public class Transform : Component, IEnumerable {
		public Transform parent;
		public Vector3 localPosition, localEulerAngles, localScale = new(1, 1, 1);
		public Vector3 position { get => localPosition; set => localPosition = value; }

		public IEnumerator GetEnumerator() => Engine.objects.Select(g => g.transform).Where(t => t.parent == this).GetEnumerator();
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StopAllCoroutines() => Engine.Stop(this);
	}

	/// <summary>
	/// Any active Camera counts as main here; Unity takes the first enabled camera tagged
	/// MainCamera.
	/// </summary>
	public class Camera : Component { public static Camera main => FindObjectOfType<Camera>(); }
	public class BoxCollider : Component { public bool enabled = true; }
	public class Animator : Component { public void SetTrigger(string name) => Engine.Say(gameObject.name + " animator: " + name); }
	public class AudioClip : Object { }
	public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Engine.Say("audio: " + clip.name); }
	public class Material { public Color color; }
	public class Renderer : Component { public Material material = new(); }
	public class Sprite : Object { }
	public struct Quaternion { public static Quaternion identity; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public struct Color {
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color red => new(1, 0, 0);
	}

	public struct LayerMask {
		int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new() { value = value };
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() => System.IO.File.Exists(AppContext.BaseDirectory + "Resources/" + path + ".png") ? new T { name = path } : null;
	}

	public static class Debug { public static void LogError(object message) => Console.Error.WriteLine(message); }
	public static class Time { public static float time { get; internal set; } }
	public static class Mathf { public const float Rad2Deg = 57.29578f; public static float Atan(float f) => (float)Math.Atan(f); }
	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
	public class WaitForFixedUpdate { }

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			foreach (var g in Engine.objects.ToArray()) Object.Destroy(g);
			Engine.said.Clear();
			loadedLevelName = name;
			Engine.Say("level loaded: " + name);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; public Color color; public bool enabled = true; }
	public class Text : Component { public string text; }
}
