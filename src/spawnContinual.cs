/*
 * Every 2 seconds, after a 2-second delay, spawns the next prefab in spawns, wrapping back to the
 * start.
 */
using UnityEngine;

public class spawnContinual : MonoBehaviour {
    public GameObject[] spawns;
    public int index;
    // Use this for initialization
    void Start () {
        InvokeRepeating("SpawnObject", 2f, 2f);
    }

    void SpawnObject() {
        // The index advances before spawning, so with the default index 0 the first spawn is
        // spawns[1], or spawns[0] when there is only one entry.
        if (index >= spawns.Length-1) {
            index = 0;
        } else {
            index += 1;
        }
        Instantiate(spawns[index], transform.position, Quaternion.identity);
    }
}
