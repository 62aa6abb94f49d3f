// Plain stand-in for the Unity engine, so the game's scripts build and run outside it: only the members that
// src/, the example and the tests call. Nothing is drawn or heard; each thing the game does prints one line.
// Engine is the stand-in's own: the player loop (Frame) and the build settings (Scenes, builders by name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static int frame;
		internal static bool loading;
		static List<(IEnumerator routine, int at)> waiting = new List<(IEnumerator, int)>();

		// One frame: a pending scene load, then Awake, Start and Update on the live behaviours, then
		// the coroutines whose wait is over; then the clock moves by 1/60 s and the one-frame input clears.
		public static void Frame()
		{
			if (SceneManager.pending != null) Load();
			var live = GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			// Unity calls Awake on a disabled script of an active object; this loop sees only
			// enabled ones, so a disabled script first wakes when enabled.
			foreach (var b in live) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in live) if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in live) Call(b, "Update");
			foreach (var w in waiting.Where(w => w.at <= frame).ToList()) { waiting.Remove(w); Resume(w.routine); }
			frame++;
			Input.mouseDown = Input.mouseUp = false;
			Input.key = null;
		}

		static void Load()
		{
			var name = SceneManager.pending;
			SceneManager.pending = null;
			Action build;
			if (!Scenes.TryGetValue(name, out build)) { Debug.Log("no scene named " + name); return; }
			GameObject.All.Clear();
			waiting.Clear();
			loading = true;
			build();
			loading = false;
			Application.loadedLevelName = name;
		}

		static void Call(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, null);
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				var wait = routine.Current as WaitForSeconds;
				waiting.Add((routine, frame + (wait == null ? 0 : (int)Math.Round(wait.seconds * 60))));
			}
		}
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Only a null check here; Unity's conversion also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object
	{
		public static List<GameObject> All = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		/// <summary>
		/// An untagged object has an empty tag here; in Unity it reads "Untagged".
		/// </summary>
		public string tag = "";
		public Transform transform;
		bool active = true;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); All.Add(this); }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (!Engine.loading) Debug.Log(name + (value ? " shown" : " hidden"));
		}

		public T AddComponent<T>() where T : Component, new() { var c = new T(); c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return All.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Transform parent;
		List<Transform> children = new List<Transform>();
		/// <summary>
		/// Unlike Unity, the child is not removed from its old parent's children.
		/// </summary>
		public void SetParent(Transform p) { parent = p; p.children.Add(this); }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class RectTransform : Transform { }
	public class Renderer : Behaviour { public Material material; }
	public class Material : Object { }
	public class TextMesh : Component { public string text; }
	public class Collider : Component { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip played;
		public void PlayOneShot(AudioClip clip) { played = clip; Debug.Log(gameObject.name + " sounds " + clip.name); }
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.All.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
		// Casts straight into the screen: screen x and y are world x and y.
		public Ray ScreenPointToRay(Vector3 point) { return new Ray { origin = point }; }
	}

	public enum QueueMode { CompleteOthers, PlayNow }
	public enum WrapMode { Default, Loop }
	public enum KeyCode { Escape }

	public class AnimationState { public float speed = 1; public WrapMode wrapMode; }

	public class Animation : Behaviour
	{
		public string clip, playing;
		public List<string> queue = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// Any name gives a new state here; Unity returns null for a clip the component does not
		/// have.
		/// </summary>
		public AnimationState this[string name] {
			get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; }
		}
		public bool Play() { return Play(clip); }
		public bool Play(string name) { queue.Clear(); Begin(name); return true; }
		/// <summary>
		/// Queued names are only listed and never start, while Unity plays them as earlier clips
		/// end.
		/// </summary>
		public void PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || playing == null) Begin(name);
			else { queue.Add(name); Debug.Log(gameObject.name + " queues " + name); }
		}
		void Begin(string name) { playing = name; Debug.Log(gameObject.name + " plays " + name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		// Hits the nearest collider on an active object whose box, position ± localScale/2, holds the point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var p = ray.origin;
			hit.collider = GameObject.All.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>())
				.Where(c => c && Math.Abs(c.transform.position.x - p.x) <= c.transform.localScale.x / 2 && Math.Abs(c.transform.position.y - p.y) <= c.transform.localScale.y / 2)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hit.collider;
		}
	}

	// Set by the host for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode? key;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode k) { return key == k; }
	}

	// Kept in memory; read from a key=value file in the working directory at first use, written at Save and Quit.
	public static class PlayerPrefs
	{
		public static string file = "prefs.txt";
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (var line in File.ReadAllLines(file))
							if (line.Contains('=')) values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}
		/// <summary>
		/// Ints and strings share one table here, so GetInt reads a number saved with SetString;
		/// Unity keeps the types apart and would give 0.
		/// </summary>
		public static int GetInt(string key) { int v; int.TryParse(GetString(key), out v); return v; }
		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll() { Values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName, openedURL;
		public static bool quitAsked;
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { openedURL = url; Debug.Log("open " + url); }
		/// <summary>
		/// Sets a flag and saves prefs instead of closing the player as Unity does.
		/// </summary>
		public static void Quit() { quitAsked = true; PlayerPrefs.Save(); Debug.Log("quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string pending;
		public static void LoadScene(string name) { pending = name; Debug.Log("load level " + name); }
	}
}
