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
    /// Counts the helicopter as a kill once, and completes the level when it is the last one.
    /// </summary>
    public void DestroyH()
    {
        if (helliDestroy) return;
        helliDestroy = true;
        Constants.killCounter++;
        if (Constants.killCounter == Constants.totalNumberOfEnemies)
        {
            GameObject.Find("GameController").GetComponent<GameController>().GameComplete();
        }
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        Destroy(transform.gameObject, 3);
    }
}
