/*
 * Logs a message on any collision and applies no damage itself.
 */
using UnityEngine;

public class LazorDamage : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		print ("burn");
	}
}
