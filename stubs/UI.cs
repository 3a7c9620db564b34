// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.Events): Text, Image, Slider
// and Button, holding what a player would see; the host wires onClick / onValueChanged.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> listeners = new List<Action> ();
		public void AddListener (Action call) { listeners.Add (call); }
		public void Invoke () { foreach (Action a in listeners.ToArray ()) a (); }
	}

	public class UnityEvent<T0>
	{
		List<Action<T0>> listeners = new List<Action<T0>> ();
		public void AddListener (Action<T0> call) { listeners.Add (call); }
		public void Invoke (T0 arg) { foreach (Action<T0> a in listeners.ToArray ()) a (arg); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}

	public class Slider : Behaviour
	{
		float min, max = 1, current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		/// <summary>
		/// Setting value here does not raise onValueChanged, unlike Unity's Slider, which invokes
		/// it when the value changes.
		/// </summary>
		public float value { get { return current; } set { current = Mathf.Clamp (value, min, max); } }
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent ();
	}
}
