// Stand-in for the Unity engine's player loop: scenes, the fixed-step frame loop, lifecycle messages
// by reflection, coroutines, Invoke timers, delayed Destroy, animation and agent movement, and
// trigger enter / exit between sphere colliders. The start program (host/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static double time;
		static long frame;
		public static int loadCount;
		public static bool quit;
		public static string sceneName;
		public static List<string> sceneNames = new List<string> ();
		public static List<string> exceptions = new List<string> ();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string pendingScene;
		internal static List<AsyncOperation> loads = new List<AsyncOperation> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		internal static string guiClick;
		static string guiPressed;
		public static List<string> gui = new List<string> ();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();
		static bool building;

		internal class Timer
		{
			public string method;
			public double due;
			public float rate;
		}

		public static void RegisterScene (string name, Action build)
		{
			sceneNames.Add (name);
			builders [name] = build;
		}

		/// <summary>Clears the scene, the clock and the saved values held in memory.</summary>
		public static void Reset ()
		{
			Clear ();
			time = 0;
			frame = 0;
			quit = false;
			Time.timeScale = 1;
			sceneName = null;
			pendingScene = null;
			exceptions.Clear ();
			PlayerPrefs.Reload ();
		}

		static void Clear ()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear ();
			loads.Clear ();
			destroys.Clear ();
			touching.Clear ();
		}

		/// <summary>Replaces the scene now: the old objects go, the builder runs, the new ones get Awake.</summary>
		public static void LoadScene (string name)
		{
			if (!builders.ContainsKey (name)) throw new ArgumentException ("no scene " + name);
			Clear ();
			loadCount++;
			sceneName = name;
			building = true;
			try { builders [name] (); } finally { building = false; }
			foreach (GameObject g in objects.ToList ())
				if (g.activeInHierarchy) AwakeAll (g);
		}

		public static IEnumerable<GameObject> Active () { return objects.Where (g => g.activeInHierarchy); }
		public static IEnumerable<GameObject> All () { return objects; }

		internal static IEnumerable<GameObject> Hierarchy (GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList ())
				foreach (GameObject g in Hierarchy (child.gameObject)) yield return g;
		}

		public static void PressKey (KeyCode key) { keysPressed.Add (key); }
		public static void ClickGui (string text) { guiPressed = text; }

		/// <summary>Runs the frames that the given seconds of unscaled time hold.</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Max (1, (int)Math.Round (seconds / step)) && !quit; i++) Step ();
		}

		public static void Step ()
		{
			frame++;
			time += step * Time.timeScale;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode> ();
			guiClick = guiPressed;
			guiPressed = null;

			Triggers ();
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && Live (b)) { b.started = true; Call (b, "Start"); }
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && Live (b)) Call (b, "Update");
			foreach (MonoBehaviour b in Behaviours ()) {
				foreach (Coroutine c in b.coroutines.ToList ())
					if (Live (b) && b.coroutines.Contains (c) && (c.resumeFrame > 0 ? frame >= c.resumeFrame : time >= c.resumeAt))
						Resume (c);
				foreach (Timer t in b.invokes.ToList ())
					if (Live (b) && time >= t.due) {
						if (t.rate > 0) t.due += t.rate; else b.invokes.Remove (t);
						Call (b, t.method);
					}
			}
			float dt = Time.deltaTime;
			foreach (GameObject g in Active ().ToList ()) {
				foreach (Animation a in g.GetComponents<Animation> ()) a.Advance (dt);
				foreach (NavMeshAgent n in g.GetComponents<NavMeshAgent> ()) if (n.enabled) n.Advance (dt);
			}
			gui.Clear ();
			// OnGUI runs once per frame here, after Update, coroutines and animation; Unity may
			// call it several times in a frame, once for each GUI event such as layout and
			// repaint.
			foreach (MonoBehaviour b in Behaviours ())
				if (b.enabled && Live (b)) Call (b, "OnGUI");

			foreach (var d in destroys.Where (d => time >= d.Value).ToList ()) {
				destroys.Remove (d);
				DestroyNow (d.Key);
			}
			foreach (AsyncOperation op in loads.ToList ()) {
				op.frames++;
				if (op.allowSceneActivation && op.progress >= 0.9f) {
					loads.Remove (op);
					pendingScene = op.scene;
					op.isDone = true;
				}
			}
			if (pendingScene != null) {
				string next = pendingScene;
				pendingScene = null;
				LoadScene (next);
			}
			keysDown.Clear ();
			guiClick = null;
		}

		static bool Live (MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ()).ToList ();
		}

		static MethodInfo Method (Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a message by name, as Unity does; an exception is logged and play goes on.</summary>
		internal static void Call (MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = args.Length == 0 ? Method (b.GetType (), name)
				: b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				object r = m.Invoke (b, args);
				if (r is IEnumerator) StartCoroutine (b, (IEnumerator)r);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			exceptions.Add (e.ToString ());
			Console.Error.WriteLine ("Exception: " + e);
		}

		internal static void AwakeAll (GameObject root)
		{
			if (building) return;
			foreach (GameObject g in Hierarchy (root).Where (g => g.activeInHierarchy).ToList ())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
					if (!b.awoken && !b.destroyed) { b.awoken = true; Call (b, "Awake"); }
		}

		internal static void StopCoroutines (GameObject root)
		{
			foreach (GameObject g in Hierarchy (root))
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ()) b.coroutines.Clear ();
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			owner.coroutines.Add (c);
			Resume (c);
			return c;
		}

		static void Resume (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext (); } catch (Exception e) { Report (e); more = false; }
			if (!more) { c.owner.coroutines.Remove (c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds resumes on the next frame, including a
			// yielded Coroutine, which Unity would wait on until it finishes. A WaitForSeconds of
			// zero or less also waits just one frame.
			c.resumeFrame = wait == null || wait.seconds <= 0 ? frame + 1 : 0;
			c.resumeAt = wait == null ? 0 : time + wait.seconds;
		}

		internal static void Destroy (Object obj, float delay)
		{
			if (obj == null) return;
			destroys.Add (new KeyValuePair<Object, double> (obj, time + delay));
		}

		static void DestroyNow (Object obj)
		{
			Component c = obj as Component;
			if (c != null) { c.destroyed = true; c.gameObject.components.Remove (c); return; }
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			foreach (GameObject g in Hierarchy (go).ToList ()) {
				g.destroyed = true;
				foreach (Component k in g.components) k.destroyed = true;
				objects.Remove (g);
			}
			go.transform.parent = null;
		}

		internal static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag, layer = original.layer };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			bool wasBuilding = building;
			building = true;
			copy.SetActive (original.activeSelf);
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				// MemberwiseClone copies fields as they are, so the copy shares arrays and lists
				// with the original, and references to objects inside the original hierarchy still
				// point at the originals. Unity's Instantiate gives the copy its own arrays and
				// points such references at the matching copies.
				Component k = (Component)c.ShallowCopy ();
				k.gameObject = copy;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null) {
					b.awoken = b.started = false;
					b.coroutines = new List<Coroutine> ();
					b.invokes = new List<Timer> ();
				}
				copy.components.Add (k);
			}
			foreach (Transform child in original.transform.children.ToList ()) Clone (child.gameObject, copy.transform);
			building = wasBuilding;
			if (parent == null && copy.activeInHierarchy) AwakeAll (copy);
			return copy;
		}

		// Each frame, a trigger that starts or stops overlapping another collider tells both objects.
		static void Triggers ()
		{
			List<Collider> all = Active ().SelectMany (g => g.GetComponents<Collider> ()).Where (c => c.enabled).ToList ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			// A pair counts whenever either collider is a trigger, with no Rigidbody needed. Unity
			// sends trigger messages only when at least one of the two has a Rigidbody.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all [i].isTrigger || all [j].isTrigger) && all [i].gameObject != all [j].gameObject
						&& Vector3.Distance (all [i].transform.position, all [j].transform.position) <= all [i].radius + all [j].radius)
						now.Add (Tuple.Create (all [i], all [j]));
			foreach (var pair in now.Where (p => !touching.Contains (p)).ToList ()) Tell (pair, "OnTriggerEnter");
			foreach (var pair in touching.Where (p => !now.Contains (p) && all.Contains (p.Item1) && all.Contains (p.Item2)).ToList ()) Tell (pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell (Tuple<Collider, Collider> pair, string message)
		{
			foreach (MonoBehaviour b in pair.Item1.gameObject.GetComponents<MonoBehaviour> ().Where (Live)) Call (b, message, pair.Item2);
			foreach (MonoBehaviour b in pair.Item2.gameObject.GetComponents<MonoBehaviour> ().Where (Live)) Call (b, message, pair.Item1);
		}
	}
}
