using UnityEngine;

/// <summary>
/// Spawns the prefab at this object's pose, waiting a random durMin to durMax seconds between
/// spawns. myTime starts at 0, so the first spawn happens on the second frame.
/// </summary>
public class randomSpawn : MonoBehaviour {
    public GameObject spawn;
    public float durMin = 1;
    public float durMax = 3;
    public float myTime;

    void Update () {
        if (myTime < 0) {
            Instantiate(spawn, transform.position, transform.rotation);
            myTime = Random.Range(durMin, durMax);
        } else {
            myTime -= Time.deltaTime;
        }
        
				
	}
	
}
