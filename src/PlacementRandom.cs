/*
 * Spawns one randomly chosen toPlaceThis prefab at this object's pose; the int Random.Range
 * excludes Length, which keeps the index valid.
 */
using UnityEngine;

public class PlacementRandom : MonoBehaviour {

    public GameObject[] toPlaceThis;

    // Use this for initialization
    void Start () {
        int selected = Random.Range(0, toPlaceThis.Length);
        Instantiate(toPlaceThis[selected], transform.position, transform.rotation);
    }
	
	
}
