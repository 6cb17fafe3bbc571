/*
 * Switches target on for timeWeld seconds and off for timeWait seconds in an endless cycle,
 * starting off.
 */
using UnityEngine;

public class WelderOnOff : MonoBehaviour {

    public bool welding;
    public float timeWait = 3;
    public float timeWeld = 2;
    /// <summary>
    /// The first off phase uses this value, 4 by default, rather than timeWait.
    /// </summary>
    public float timeHolder = 4;
    public GameObject target;

    // Use this for initialization
    void Start () {
        target.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        timeHolder -= Time.deltaTime;
        if (timeHolder <= 0) {
            if (!welding) {
                target.SetActive(true);
                welding = true;
                timeHolder = timeWeld;
            } else {
                target.SetActive(false);
                welding = false;
                timeHolder = timeWait;
            }
        }
    }
}
