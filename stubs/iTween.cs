// Replacement for the iTween plug-in, written from its callers: Hash; MoveBy and RotateBy tween an
// object's position / rotation (RotateBy amounts are turns) over "time" after "delay", with
// "easeType" linear or easeInOutExpo and "loopType" none, loop or pingPong; CameraFadeAdd and
// CameraFadeTo tween one camera fade amount (0 clear, 1 and above dark).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// This stub starts with a linear easeType, while iTween's own default is easeOutExpo.
/// </summary>
public class iTween : MonoBehaviour
{
	public static float cameraFade;
	string kind, easeType = "linear", loopType = "none";
	float time = 1, delay, elapsed, fadeFrom, fadeTo;
	Vector3 amount, startPosition;
	Quaternion startRotation;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) h [args [i]] = args [i + 1];
		return h;
	}

	static float Get (Hashtable h, string key, float otherwise) { return h.ContainsKey (key) ? Convert.ToSingle (h [key]) : otherwise; }

	static iTween Add (GameObject target, string kind, Hashtable h)
	{
		foreach (iTween old in target.GetComponents<iTween> ().Where (t => t.kind == kind)) Destroy (old);
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.time = Get (h, "time", 1);
		t.delay = Get (h, "delay", 0);
		if (h.ContainsKey ("easeType")) t.easeType = (string)h ["easeType"];
		if (h.ContainsKey ("loopType")) t.loopType = (string)h ["loopType"];
		t.amount = new Vector3 (Get (h, "x", 0), Get (h, "y", 0), Get (h, "z", 0));
		t.startPosition = target.transform.position;
		t.startRotation = target.transform.rotation;
		return t;
	}

	public static void MoveBy (GameObject target, Hashtable args) { Add (target, "move", args); }
	public static void RotateBy (GameObject target, Hashtable args) { Add (target, "rotate", args); }

	public static void CameraFadeAdd ()
	{
		if (GameObject.Find ("iTween Camera Fade") == null) {
			// The fader here is an empty object whose amount lives only in cameraFade. iTween
			// instead adds a texture that covers the screen.
			new GameObject ("iTween Camera Fade");
			cameraFade = 0;
		}
	}
	public static void CameraFadeTo (float amount, float time) { CameraFadeTo (Hash ("amount", amount, "time", time)); }
	public static void CameraFadeTo (Hashtable args)
	{
		GameObject fader = GameObject.Find ("iTween Camera Fade");
		if (fader == null) return;
		iTween t = Add (fader, "fade", args);
		t.fadeFrom = cameraFade;
		t.fadeTo = Get (args, "amount", 0);
	}

	static float Ease (string type, float p)
	{
		// Every easeType other than easeInOutExpo moves linearly in this stub, while iTween gives
		// each named type its own curve.
		if (type != "easeInOutExpo" || p <= 0 || p >= 1) return p;
		return p < 0.5f ? (float)Math.Pow (2, 20 * p - 10) / 2 : 1 - (float)Math.Pow (2, -20 * p + 10) / 2;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float p = time > 0 ? (elapsed - delay) / time : 1;
		if (loopType == "loop") p = p % 1;
		else if (loopType == "pingPong") { p = p % 2; if (p > 1) p = 2 - p; }
		else if (p >= 1) { p = 1; Destroy (this); }
		float e = Ease (easeType, p);
		if (kind == "move") transform.position = startPosition + amount * e;
		if (kind == "rotate") transform.rotation = startRotation * Quaternion.Euler (amount.x * 360 * e, amount.y * 360 * e, amount.z * 360 * e);
		if (kind == "fade") cameraFade = fadeFrom + (fadeTo - fadeFrom) * e;
	}
}
