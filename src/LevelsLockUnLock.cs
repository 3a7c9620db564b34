/*
 * Three seconds after Start, reads the PlayerPrefs count stored under missionName and updates the
 * Levels entries. Earlier levels show stars and COMPLETE, the first count entries are unlocked,
 * and the entry at count-1 shows PLAY.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelsLockUnLock : MonoBehaviour {

	// Use this for initialization
	public GameObject[] Levels;
	int lastCompleteLevelCount;
	public string missionName;
	void Start () {
	
		StartCoroutine(waitForLoad());
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	public IEnumerator waitForLoad()
	{
		yield return new WaitForSeconds(3);
			lastCompleteLevelCount=PlayerPrefs.GetInt(missionName);
		Debug.Log(lastCompleteLevelCount+"last level complete ");
		// Starts at 1, so index count-1 is left alone. For example, count 3 marks indices 0 and 1
		// complete, unlocks indices 0 to 2 and shows PLAY on index 2.
		for (int i=1; i<lastCompleteLevelCount; i++) {
						Levels [i - 1].transform.FindChild ("FilledStars").gameObject.SetActive (true);
						Levels [i - 1].transform.FindChild ("COMPLETE").gameObject.SetActive (true);
						Levels[i-1].transform.FindChild("PLAY").gameObject.SetActive(false);
				}
		
		for (int i=0; i<lastCompleteLevelCount; i++) {
			if(i < Levels.Length){
						Levels [i].transform.FindChild ("Lock").gameObject.SetActive (false);
			}
				}
		if(lastCompleteLevelCount-1 < Levels.Length && lastCompleteLevelCount>0)
		Levels [lastCompleteLevelCount - 1].transform.FindChild ("PLAY").gameObject.SetActive(true);

		if (lastCompleteLevelCount >= 6) {
						Levels [lastCompleteLevelCount - 2].transform.FindChild ("FilledStars").gameObject.SetActive (true);
						Levels [lastCompleteLevelCount - 2].transform.FindChild ("COMPLETE").gameObject.SetActive (true);
			Levels[lastCompleteLevelCount-2].transform.FindChild("PLAY").gameObject.SetActive(false);
				}
	}
}
