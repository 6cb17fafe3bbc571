/*
 * Deactivates its own GameObject as soon as it wakes.
 */
using UnityEngine;
	
public class startDisabled : MonoBehaviour {
	
	void Awake () {
		gameObject.SetActive(false);
	}
}
