/*
 * Hides target at start, shows it when any collider enters this trigger and hides it when any
 * collider leaves.
 */
using UnityEngine;

public class triggerInOnExitOff : MonoBehaviour {

	public GameObject target;

	void Start () {
			target.SetActive(false);
	}


	void OnTriggerEnter(Collider other) {
			target.SetActive(true);
	}

	void OnTriggerExit(Collider other) {
		target.SetActive(false);
	}
}
