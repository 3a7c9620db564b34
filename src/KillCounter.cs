using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


public class KillCounter : MonoBehaviour {

	// Use this for initialization
	public Text killCounterText;
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		// Rebuilt every frame so it always shows current kills over total, e.g. 3/10.
		killCounterText.text=Constants.killCounter+"/"+Constants.totalNumberOfEnemies;
	}
}
