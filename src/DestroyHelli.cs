using UnityEngine;

public class DestroyHelli : MonoBehaviour {

    public bool helliDestroy;

    public int helliLife = 3;

    void Start()
    {

    }
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Counts the helicopter as a kill but never checks for level completion, so a win is only
    /// detected by a later soldier kill.
    /// </summary>
    public void DestroyH()
    {
        Constants.killCounter++;
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        Destroy(transform.gameObject, 3);
    }
}
