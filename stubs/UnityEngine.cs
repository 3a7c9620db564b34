// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement of the types and
// members the game's scripts call, run by the Engine class below on a fixed step of simulated time.
// It draws nothing and plays no sound; it keeps the state a player would see so the host can show it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		// Destroyed objects compare equal to null and read as false, as in Unity.
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj) { Engine.Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { Engine.Destroy (obj, t); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The cast accepts only a GameObject, so passing a Component throws
			// InvalidCastException. Unity clones the component's object and returns the matching
			// component.
			GameObject copy = Engine.Clone ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }
		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Only Awake and the stopping of coroutines follow a change here; OnEnable and
			// OnDisable are not sent, though Unity sends them when an object becomes active or
			// inactive.
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.AwakeAll (this);
			if (was && !activeInHierarchy) Engine.StopCoroutines (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) Engine.AwakeAll (this);
			return c;
		}

		public T GetComponent<T> () where T : class { return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : class { return components.Where (c => !c.destroyed).OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () where T : class { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () where T : class { return Engine.Hierarchy (this).Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<T> ()).ToArray (); }
		public T GetComponentInParent<T> () where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// The name is matched whole. Unity treats a name containing '/' as a path through the
		/// hierarchy, which this stub does not.
		/// </summary>
		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// A tag that no active object carries gives null here. Unity throws for a tag missing from
		/// its tag list, a list this stub does not have.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().Where (g => g.tag == tag).ToArray (); }

		public void SendMessage (string methodName)
		{
			// Nothing happens when no component has the method, whereas Unity's default
			// SendMessage logs an error when there is no receiver.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				Engine.Call (b, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : class { return gameObject.GetComponentsInChildren<T> (); }
		public Component[] GetComponentsInChildren (Type type) { return gameObject.GetComponentsInChildren<Component> ().Where (type.IsInstanceOfType).ToArray (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();
		internal List<Engine.Timer> invokes = new List<Engine.Timer> ();

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Engine.Timer { method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public bool IsInvoking (string methodName) { return invokes.Any (i => i.method == methodName); }
		public void CancelInvoke () { invokes.Clear (); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal long resumeFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			// Transforms here have no scale, so a parent's scale never affects its children's
			// world positions as it does in Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find (name); }
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation (dir);
		}
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 operator * (Vector4 a, float d) { return new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		// Degrees, applied around z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}
		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (h));
		}
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3 (1, 0, 0);
				double ex = Math.Asin (Math.Max (-1, Math.Min (1, -f.y)));
				double ey = Math.Atan2 (f.x, f.z), ez = Math.Atan2 (r.y, u.y);
				Func<double, float> deg = a => (float)((a * 180 / Math.PI + 360) % 360);
				return new Vector3 (deg (ex), deg (ey), deg (ez));
			}
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (Vector3.up, f);
			r = r.sqrMagnitude < 1e-9f ? new Vector3 (1, 0, 0) : r.normalized;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float s2 = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion (-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double th = Math.Acos (dot), sn = Math.Sin (th);
				wa = (float)(Math.Sin ((1 - t) * th) / sn);
				wb = (float)(Math.Sin (t * th) / sn);
			}
			Quaternion q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public static class Mathf
	{
		public static float Repeat (float t, float length) { return t - (float)Math.Floor (t / length) * length; }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		// The int overload excludes max, and gives min when max is not above it.
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// Every frame lasts exactly Engine.step (0.02 s) times timeScale, for example 0.01 s at a
		/// scale of 0.5. In Unity, deltaTime follows the real length of each frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }

	public enum KeyCode { None, Escape, Z }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static int loadedLevel { get { return Engine.sceneNames.IndexOf (Engine.sceneName); } }
		public static void LoadLevel (string name) { Engine.pendingScene = name; }
		public static void LoadLevel (int index) { Engine.pendingScene = Engine.sceneNames [index]; }
		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			PlayerPrefs.Save ();
			Engine.quit = true;
		}
	}

	/// <summary>Saved values, kept in a file in the working folder: read at first use, written on quit.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values ()
		{
			if (values == null) {
				values = new Dictionary<string, object> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] f = line.Split ('\t');
						values [f [0]] = f [1] == "f" ? (object)float.Parse (f [2], CultureInfo.InvariantCulture) : int.Parse (f [2], CultureInfo.InvariantCulture);
					}
			}
			return values;
		}
		public static bool HasKey (string key) { return Values ().ContainsKey (key); }
		public static int GetInt (string key) { object v; return Values ().TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat (string key) { object v; return Values ().TryGetValue (key, out v) && v is float ? (float)v : 0; }
		public static void SetInt (string key, int value) { Values () [key] = value; }
		public static void SetFloat (string key, float value) { Values () [key] = value; }
		public static void Save ()
		{
			File.WriteAllLines (path, Values ().Select (kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t" + Convert.ToString (kv.Value, CultureInfo.InvariantCulture)));
		}
		/// <summary>Forgets what is in memory, so the next use reads the file again (a new launch).</summary>
		public static void Reload () { values = null; }
		public static IEnumerable<KeyValuePair<string, object>> All () { return Values ().OrderBy (kv => kv.Key, StringComparer.Ordinal); }
	}

	public class AsyncOperation
	{
		internal string scene;
		internal int frames;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress depends only on the Steps counted since the request: 0, then 0.3 and 0.6, then
		/// 0.9 from the third Step on, where it stays while allowSceneActivation is false. With
		/// activation allowed, the scene loads at the end of that third Step. Unity's progress
		/// follows the real loading.
		/// </summary>
		public float progress { get { return isDone ? 1f : frames >= 3 ? 0.9f : frames * 0.3f; } }
	}

	public class AnimationClip : Object
	{
		public AnimationClip (string name) { this.name = name; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public AnimationClip clip;
		internal AnimationState last;

		public AnimationState this [string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s)) states [name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play (string name)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			last = this [name];
			last.playing = true;
			return true;
		}
		public bool Play () { return last != null ? Play (last.name) : clip != null && Play (clip.name); }
		/// <summary>
		/// Switches at once with no blend, ignoring fadeLength, whereas Unity fades the named clip
		/// in over fadeLength seconds.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { Play (name); }
		public bool IsPlaying (string name) { AnimationState s; return states.TryGetValue (name, out s) && s.playing; }
		public void Stop ()
		{
			foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; }
		}
		internal void Advance (float dt)
		{
			foreach (AnimationState s in states.Values.Where (s => s.playing)) {
				s.time += dt * s.speed;
				// Each state stops and rewinds on the first frame its time passes its length (1 s
				// unless set), as a clip with Unity's default wrap mode would; looping wrap modes
				// are not modelled.
				if (s.time > s.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		/// <summary>
		/// Parameters are only stored. No state machine runs, so SetBool changes no animation as it
		/// would in Unity.
		/// </summary>
		public void SetBool (string name, bool value) { bools [name] = value; }
	}

	public class AudioClip : Object
	{
		public float length = 1;
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		double started;
		// A clip that does not loop plays for its length.
		public bool isPlaying { get { return playing && (loop || clip == null || Engine.time - started < clip.length); } }
		internal AudioClip lastOneShot;
		public void Play () { playing = true; started = Engine.time; }
		public void Stop () { playing = false; }
		public void PlayOneShot (AudioClip clip) { lastOneShot = clip; }
	}

	/// <summary>A sphere of the given radius around its object.</summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders (int layerMask)
		{
			return Engine.Active ().SelectMany (g => g.GetComponents<Collider> ()).Where (c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask)
		{
			return Colliders (layerMask).Where (c => Vector3.Distance (position, c.transform.position) <= radius + c.radius).ToArray ();
		}

		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return SphereCast (origin, radius, direction, out hitInfo, maxDistance, -1);
		}

		// The nearest collider the swept sphere meets; ones that already hold the origin are skipped.
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders (layerMask)) {
				Vector3 toCentre = c.transform.position - origin;
				float reach = radius + c.radius;
				if (toCentre.magnitude < c.radius) continue;
				float along = Vector3.Dot (toCentre, dir);
				float miss2 = toCentre.sqrMagnitude - along * along;
				if (along <= 0 || miss2 > reach * reach) continue;
				// A sphere that starts overlapping a collider, without its origin lying inside
				// that collider's radius, is reported at distance 0. For example, radius 0.5 from
				// (0,0,0) toward a collider at (0,0,0.8) of radius 0.5 gives along 0.8 and reach
				// 1, so d = max(0, 0.8 − 1) = 0. Unity's SphereCast leaves out colliders the
				// sphere already overlaps.
				float d = Math.Max (0, along - (float)Math.Sqrt (reach * reach - miss2));
				if (d <= maxDistance && d < best) {
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Material : Object
	{
		internal Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();
		internal Dictionary<string, float> floats = new Dictionary<string, float> ();
		public Vector4 GetVector (string name) { Vector4 v; vectors.TryGetValue (name, out v); return v; }
		public float GetFloat (string name) { float v; floats.TryGetValue (name, out v); return v; }
		public void SetVector (string name, Vector4 value) { vectors [name] = value; }
		public void SetFloat (string name, float value) { floats [name] = value; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	/// <summary>Moves its object straight toward the destination at its speed, unless stopped.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		internal bool hasPath, stopped;
		public bool SetDestination (Vector3 target) { destination = target; hasPath = true; return true; }
		public void Stop () { stopped = true; }
		public void Resume () { stopped = false; }
		internal void Advance (float dt)
		{
			if (hasPath && !stopped) transform.position = Vector3.MoveTowards (transform.position, destination, speed * dt);
		}
	}

	public static class GUILayout
	{
		public static void Label (string text) { Engine.gui.Add ("label: " + text); }
		public static bool Button (string text)
		{
			Engine.gui.Add ("button: " + text);
			// Buttons are matched by label text, so every button with the clicked text returns
			// true in that OnGUI pass. Unity tells buttons apart by control and position.
			return Engine.guiClick == text;
		}
		public static void BeginHorizontal () { }
		public static void EndHorizontal () { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.EventSystems
{
	// Imported by MyLocalizeScript; nothing in it is called.
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation op = new AsyncOperation { scene = sceneName };
			Engine.loads.Add (op);
			return op;
		}
	}
}
