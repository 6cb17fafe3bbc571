/*
 * Marks the parent's EnemyWalkerBot as having heard the player when a bullet-tagged object enters.
 */
using UnityEngine;

public class HearingTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "bullet") {
            transform.parent.GetComponent<EnemyWalkerBot>().playerHeard = true;
        }
    }
}
