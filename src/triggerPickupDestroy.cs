/*
 * Spins around its up axis at 10 degrees per second and destroys itself on any collision.
 */
using UnityEngine;

public class TriggerPickupDestroy : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		Destroy(gameObject);
	}

	void Update () {
	transform.Rotate(Vector3.up * Time.deltaTime  * 10, Space.Self);
	}
}
