// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/, the example
// and the tests call, so that the ad scripts run in a plain .NET process.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Destroys a game object at once: its scripts get OnDestroy and their coroutines end.
		/// </summary>
		public static void Destroy(Object target) {
			var gameObject = (GameObject)target;
			GameObject.live.Remove(gameObject);
			foreach (var script in gameObject.scripts) {
				script.routines.Clear();
				script.Send("OnDestroy");
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.live.SelectMany(g => g.scripts).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		// Set by DontDestroyOnLoad, so that a scene load leaves this object alive.
		internal bool kept;

		public GameObject() {
			live.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			var script = new T { gameObject = this };
			scripts.Add(script);
			script.Send("Awake");
			if (live.Contains(this)) script.Send("Start");  // Unless Awake destroyed it.
			return script;
		}
	}

	public class MonoBehaviour : Object {

		public GameObject gameObject { get; internal set; }
		// The coroutines waiting to be resumed.
		internal readonly List<IEnumerator> routines = new List<IEnumerator>();

		// The lifecycle methods are private, so they are called by name, as the engine does.
		internal void Send(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		/// <summary>
		/// Runs the routine to its first yield at once; Time.PlayFrames resumes it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(routine);
			return new Coroutine();
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {

		internal readonly float until;

		public WaitForSeconds(float seconds) {
			until = Time.time + seconds;
		}
	}

	public static class Time {

		// The game time in seconds; the host may set it.
		public static float time;

		/// <summary>
		/// Host call: plays frames of 1/60 s for the given seconds, resuming each coroutine whose
		/// wait is over.
		/// </summary>
		public static void PlayFrames(float seconds) {
			for (float end = time + seconds; time < end; ) {
				time += 1 / 60f;
				foreach (var script in Object.FindObjectsOfType<MonoBehaviour>()) {
					foreach (var routine in script.routines.ToArray()) {
						if (routine.Current is WaitForSeconds wait && time < wait.until) continue;
						if (!routine.MoveNext()) script.routines.Remove(routine);
					}
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// Destroys every object not kept; the caller then creates the scene's objects.
		public static void LoadScene(string sceneName) {
			foreach (var gameObject in GameObject.live.ToArray()) {
				if (!gameObject.kept) Object.Destroy(gameObject);
			}
		}
	}
}
