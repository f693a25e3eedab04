// Stand-in for the Unity engine: the called API, scenes by build index and a frame loop at 50 frames a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine {
		public static List<Action> scenes = new List<Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static int scene = -1;
		internal static int next = -1;
		static float time;
		static List<(float due, Action run)> timers = new List<(float, Action)> ();

		internal static void After (float delay, Action run) {
			timers.Add ((time + delay, run));
		}
		public static void Run (float seconds) {
			for (int f = 0; f < Math.Round (seconds / 0.02f); f++) {
				if (next >= 0) {
					objects.Clear ();
					timers.Clear ();
					scene = next;
					next = -1;
					scenes [scene] ();
				}
				// Every frame lasts 0.02 s times timeScale, whereas Unity's deltaTime follows real
				// frame time.
				Time.deltaTime = 0.02f * Time.timeScale;
				time += Time.deltaTime;
				foreach (GameObject o in objects.ToArray ()) {
					foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ()) {
						if (!o.activeSelf) continue;
						if (!b.started) {
							b.started = true;
							// Awake runs here, just before Start on the first frame the object is
							// active, while Unity calls it as soon as an active component is
							// added.
							b.Call ("Awake");
							b.Call ("Start");
						}
						b.Call ("Update");
					}
				}
				foreach (var t in timers.ToArray ()) {
					if (t.due <= time && timers.Remove (t)) t.run ();
				}
			}
		}
	}

	public class Component {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.After (time, () => Call (methodName));
		}
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.After (wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
			}
		}
		internal void Call (string methodName, object value = null) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class GameObject {
		public string name;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}
		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) {
			// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's
			// behaviours.
			active = value;
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SendMessage (string methodName, object value = null) {
			// A message no behaviour handles is dropped silently here; Unity by default logs an
			// error for it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) b.Call (methodName, value);
		}
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion { }

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Collider : Component { }

	public class AudioSource : Component {
		public float volume = 1f;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute { }

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Application {
		public static void LoadLevel (int index) {
			Engine.next = index;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}
		public static void SetInt (string key, int value) {
			values [key] = value;
		}
		public static void DeleteAll () {
			values.Clear ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			return new Scene { buildIndex = Engine.scene };
		}
	}
}
