// Helpers the scene builders use to make objects, as the engine would load them from a scene file.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>
	/// Makes a named, tagged object. With a parent, it is re-parented and placed at the parent's
	/// origin. Activity is set last, after parenting.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		if (parent != null) {
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
		}
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Sets the world position, not the local one, and returns the same object so calls chain, as
	/// in Obj ("Water").At (0, -1, 40).
	/// </summary>
	public static GameObject At (this GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// Runs setup on the new component before returning it, so its fields are filled where it is
	/// made and before any later Add on the same object.
	/// </summary>
	public static T Add<T> (this GameObject g, Action<T> setup = null) where T : Component
	{
		T c = g.AddComponent<T> ();
		if (setup != null) setup (c);
		return c;
	}

	/// <summary>An object that slides by animation.</summary>
	public static GameObject Panel (string name, GameObject parent, bool active = true)
	{
		GameObject g = Obj (name, parent, active);
		g.Add<Animation> ();
		return g;
	}

	public static Text Label (string name, GameObject parent, string text)
	{
		return Obj (name, parent).Add<Text> (t => t.text = text);
	}

	/// <summary>
	/// The tag is set again after creation because the animated branch goes through Panel, which
	/// takes no tag. The listener passes the button itself to onClick, so one handler such as
	/// gc.ButtonPressed can serve several buttons and receive the one that was pressed.
	/// </summary>
	public static Button Btn (string name, GameObject parent, Action<Button> onClick, bool animated = false, string tag = "Untagged")
	{
		GameObject g = animated ? Panel (name, parent) : Obj (name, parent, true, tag);
		g.tag = tag;
		Button b = g.Add<Button> ();
		b.onClick.AddListener (() => onClick (b));
		return b;
	}

	public static AudioSource Audio (string name, GameObject parent = null)
	{
		return Obj (name, parent).Add<AudioSource> ();
	}

	public static AnimationClip Clip (string name) { return new AnimationClip (name); }
	public static AudioClip Sound (string name) { return new AudioClip (name); }
}
