using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The weapon strip on a weapon selection panel. k is how far left it sits in panel widths: 0 in
/// place, 1 out with the panel, 1.2 beyond it for the story switch. Raising ButtonClicked moves it
/// to k and clears the flag. gunsName are its weapon labels.
/// </summary>
public class SliderMenu : MonoBehaviour
{
	public float k;
	public bool ButtonClicked;
	public Text[] gunsName;
	public float panelWidth = 800f;
	Vector3 origin;

	void Start ()
	{
		origin = transform.localPosition;
	}

	void Update ()
	{
		if (ButtonClicked) {
			ButtonClicked = false;
			transform.localPosition = new Vector3 (origin.x - k * panelWidth, origin.y, origin.z);
		}
	}
}
