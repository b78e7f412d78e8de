// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members the
// game's scripts call, plus the frame loop, scene loading and input feeding that the host needs.
// What the game does to the world outside (sounds, requests, pages, loads, quitting) is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object is equal to null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals(other);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		/// <summary>
		/// Destruction here is immediate: the object leaves the lists and reads as null at once,
		/// where the engine waits until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj == null) return;
			obj.destroyed = true;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				Engine.objects.Remove(go);
				foreach (Component c in go.components.ToArray()) Destroy(c);
			}
			else if (obj is Component) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Engine.components.Remove(c);
			}
		}

		/// <summary>
		/// Only a GameObject is accepted here, and passing a component throws a cast error, where
		/// the engine keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// Awake runs at once; Start waits for the next frame.
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public List<T> GetComponents<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) found.Add((T)c);
			}
			return found;
		}

		// Calls the method, public or private, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			// A component without the method is passed over silently here, where the engine by
			// default logs an error for a message with no receiver.
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && !c.destroyed) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>
		/// Only a whole-name match is found here, the first made, where the engine also accepts a
		/// path with slashes.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(go => go.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		// Runs the body to its first yield at once; the frames go on with it.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Coroutine c = new Engine.Coroutine { owner = this, body = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
		}
	}

	public class Transform : Component {
		Vector3 offset;
		Transform parentTransform;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A child's position is its parent's plus its own offset.
		public Vector3 position {
			// The parent's rotation and scale are ignored here, where the engine turns and scales
			// a child's local position by them.
			get { return parentTransform == null ? offset : parentTransform.position + offset; }
			set { offset = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			mainTextureOffset = offset;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool playOnAwake;

		public void Play () {
			PlayClipAtPoint(clip, Vector3.zero);
		}

		/// <summary>
		/// Stop does nothing here, where in the engine it ends the source's playback.
		/// </summary>
		public void Stop () {
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Engine.Print("play " + (clip == null ? "nothing" : clip.name));
		}
	}

	public class GUITexture : Component {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The position is in fractions of the screen, the inset in pixels from there.
		public bool HitTest (Vector3 screenPosition) {
			float x = transform.position.x * Screen.width + pixelInset.x;
			float y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x < x + pixelInset.width && screenPosition.y >= y && screenPosition.y < y + pixelInset.height;
		}
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A box centred on its object; an object with a Rigidbody that comes into it is sent OnTriggerEnter.
	public class Collider : Component {
		public Vector3 size;
	}

	public class Camera : Component {
		public static Camera mainCamera {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WWW {
		// No network: the request is only printed.
		public WWW (string url) {
			Engine.Print("request " + url);
		}
	}

	public enum KeyCode { None, Return, KeypadEnter, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Fed by the host: keys held, keys pressed this frame, and the touches of this frame.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains(key);
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		public static float GetAxis (string axisName) {
			// Keys give -1, 0 or 1 at once, without the engine's smoothing. Any axis name other
			// than Horizontal reads the vertical keys here, where the engine throws for an axis
			// that is not set up.
			if (axisName == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
			return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
		}

		static float Axis (KeyCode arrow, KeyCode letter) {
			return GetKey(arrow) || GetKey(letter) ? 1 : 0;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static bool isWebPlayer = false;
		public static string absoluteURL = "";

		public static void LoadLevel (string name) {
			Engine.levelToLoad = name;
		}

		public static void LoadLevelAsync (string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit () {
			Engine.Print("quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Engine.Print("open " + url);
		}
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// The step is fixed at 0.02 seconds here, where the engine's frame time varies.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print(message == null ? "Null" : message.ToString());
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		// The maximum is excluded.
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}

		/// <summary>
		/// The maximum is excluded here, where the engine's float Range includes it.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sin (float f) {
			return (float)Math.Sin(f);
		}

		public static float Abs (float f) {
			return Math.Abs(f);
		}

		public static float Clamp (float value, float min, float max) {
			return Math.Clamp(value, min, max);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString () {
			return "(" + Engine.Number(x) + ", " + Engine.Number(y) + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Normalize () {
			float m = magnitude;
			this = m > 0.00001f ? this * (1 / m) : zero;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return "(" + Engine.Number(x) + ", " + Engine.Number(y) + ", " + Engine.Number(z) + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// The rotation that turns the z axis to forward, keeping y up.
		public static Quaternion LookRotation (Vector3 forward) {
			forward.Normalize();
			if (forward.magnitude == 0) return identity;
			Vector3 right = Vector3.Cross(new Vector3(0, 1, 0), forward);
			right.Normalize();
			if (right.magnitude == 0) right = new Vector3(1, 0, 0);
			Vector3 up = Vector3.Cross(forward, right);
			float trace = right.x + up.y + forward.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((up.z - forward.y) / s, (forward.x - right.z) / s, (right.y - up.x) / s, s / 4);
			}
			if (right.x > up.y && right.x > forward.z) {
				float s = (float)Math.Sqrt(1 + right.x - up.y - forward.z) * 2;
				return new Quaternion(s / 4, (up.x + right.y) / s, (forward.x + right.z) / s, (up.z - forward.y) / s);
			}
			if (up.y > forward.z) {
				float s = (float)Math.Sqrt(1 + up.y - right.x - forward.z) * 2;
				return new Quaternion((up.x + right.y) / s, s / 4, (forward.y + up.z) / s, (forward.x - right.z) / s);
			}
			float t = (float)Math.Sqrt(1 + forward.z - right.x - up.y) * 2;
			return new Quaternion((forward.x + right.z) / t, (forward.y + up.z) / t, t / 4, (right.y - up.x) / t);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return "(" + Engine.Number(x) + ", " + Engine.Number(y) + ", " + Engine.Number(width) + ", " + Engine.Number(height) + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public override string ToString () {
			return "(" + Engine.Number(r) + ", " + Engine.Number(g) + ", " + Engine.Number(b) + ", " + Engine.Number(a) + ")";
		}
	}

	// What the engine's player does: runs the frames and loads the levels with the host's builders.
	public static class Engine {
		public class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
			public int frame;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<string> log = new List<string>();
		public static bool quit;
		public static int frame;
		internal static string levelToLoad;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		public static string Number (float f) {
			float r = (float)Math.Round(f, 2);
			return (r == 0 ? 0 : r).ToString("0.##", CultureInfo.InvariantCulture);
		}

		// One line of what the game does outside, led by the game time.
		public static void Print (string line) {
			line = Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line;
			log.Add(line);
			Console.WriteLine(line);
		}

		// Clears the world, for the next run in the same process.
		public static void Reset () {
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			log.Clear();
			Input.held.Clear();
			Input.pressed.Clear();
			Input.touches = new Touch[0];
			Time.time = frame = 0;
			quit = false;
			levelToLoad = null;
			Application.isWebPlayer = false;
			Application.absoluteURL = "";
			Screen.width = 960;
			Screen.height = 640;
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene's builder makes its objects.
		public static void Load (string name) {
			Print("load " + name);
			foreach (GameObject go in objects.ToArray()) {
				if (!go.kept) Object.Destroy(go);
			}
			Application.loadedLevelName = name;
			inside.Clear();
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
		}

		public static void Frame () {
			frame++;
			Time.time = frame * Time.deltaTime;
			StartNew();
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.frame < frame && Time.time >= c.due - 0.001f) Step(c);
			}
			Each("LateUpdate");
			Input.pressed.Clear();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		static void StartNew () {
			Component next;
			while ((next = components.Find(c => !c.started)) != null) {
				next.started = true;
				Call(next, "Start");
				AudioSource source = next as AudioSource;
				if (source != null && source.playOnAwake && !source.destroyed) source.Play();
			}
		}

		static void Each (string method) {
			foreach (Component c in components.ToArray()) {
				if (c.started && !c.destroyed) Call(c, method);
			}
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Call (Component c, string method) {
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m != null) m.Invoke(c, null);
		}

		static HashSet<(Rigidbody, Collider)> inside = new HashSet<(Rigidbody, Collider)>();

		static void Triggers () {
			Component[] all = components.ToArray();
			foreach (Component body in all) {
				if (!(body is Rigidbody)) continue;
				foreach (Component box in all) {
					Collider collider = box as Collider;
					if (collider == null || body.destroyed || collider.destroyed || box.gameObject == body.gameObject) continue;
					Vector3 d = body.transform.position - collider.transform.position;
					bool isIn = Math.Abs(d.x) <= collider.size.x / 2 && Math.Abs(d.y) <= collider.size.y / 2 && Math.Abs(d.z) <= collider.size.z / 2;
					if (!isIn) inside.Remove(((Rigidbody)body, collider));
					else if (inside.Add(((Rigidbody)body, collider))) body.gameObject.SendMessage("OnTriggerEnter", collider);
				}
			}
		}

		// Goes on with a coroutine until its next yield; it stops with its component.
		internal static void Step (Coroutine c) {
			if (c.owner.destroyed || !c.body.MoveNext()) {
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.body.Current as WaitForSeconds;
			c.due = Time.time + (wait == null ? 0 : wait.seconds);
			c.frame = frame;
		}
	}
}
