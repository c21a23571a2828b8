// Stand-in for the Unity engine, which can't run here: only the members that src/ calls, plus
// Engine, what a host (example/, tests/) needs to play the engine's part. Nothing renders or plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Only a GameObject is accepted; a component throws InvalidCastException here, while Unity
		/// keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		/// <summary>
		/// Removal happens at once, whereas Unity destroys objects at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).SendMessage("OnDestroy");
			Engine.Objects.Remove((GameObject)obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Collider : Component { }
	public class Rigidbody : Component { public float drag, mass = 1; }
	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Quaternion rotation { get { return new Quaternion { euler = eulerAngles }; } set { eulerAngles = value.euler; } }
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept, started;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}
		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable, OnDisable or first Awake runs.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() {
			// Unity runs Awake inside AddComponent on an active object; here Awake waits for
			// Engine.Begin.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
		/// <summary>
		/// A message that no component handles is ignored, while Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) Call(c, methodName, value);
		}
		internal static void Call(Component c, string methodName, object value = null) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// The player loop: Awake and Start for new objects, then frames of Update and LateUpdate.
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();

		public static void Begin() {
			GameObject[] fresh = Objects.Where(o => !o.started).ToArray();
			foreach (GameObject o in fresh) o.SendMessage("Awake");
			foreach (GameObject o in fresh) { o.SendMessage("Start"); o.started = true; }
		}
		public static void Frame(float seconds) {
			Time.frameLength = seconds;
			foreach (string step in new[] { "Update", "LateUpdate" })
				foreach (GameObject o in Objects.ToArray())
					if (o.activeSelf)
						foreach (Behaviour b in o.components.OfType<Behaviour>().Where(b => b.enabled).ToArray())
							GameObject.Call(b, step);
			Input.keysDown.Clear();
			Input.axes.Clear();
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public Vector3 euler;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time {
		public static float timeScale = 1, frameLength;
		public static float deltaTime { get { return frameLength * timeScale; } }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public enum KeyCode { Escape }

	// What the host says was pressed or moved this frame.
	public static class Input {
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
	}

	public static class Application {
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class SerializeField : Attribute { }
	public class Space : Attribute { public Space(float height) { } }
	public class Range : Attribute { public Range(float min, float max) { } }
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; public int buildIndex; }

	// One active scene at a time; loading one destroys every object not kept by DontDestroyOnLoad.
	public static class SceneManager {
		static readonly string[] names = { "MainMenu", "LevelSelect", "GamePlay" };
		static int active;

		public static Scene GetActiveScene() { return new Scene { name = names[active], buildIndex = active }; }
		public static void LoadScene(string sceneName) { LoadScene(Array.IndexOf(names, sceneName)); }
		public static void LoadScene(int sceneBuildIndex) {
			active = sceneBuildIndex;
			// Objects go immediately, whereas Unity completes LoadScene on the next frame.
			foreach (GameObject o in Engine.Objects.Where(o => !o.kept).ToArray()) Object.Destroy(o);
		}
	}
}
