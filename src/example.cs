/*
 * Example plays the walk clip on this object's Animation component.
 */
using UnityEngine;

public class example : MonoBehaviour {
void Example () {
GetComponent<Animation>().Play("walk");
}
}
