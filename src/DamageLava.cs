/*
 * Damages objects on layer 10 that stay inside this trigger by subtracting damage from their
 * MainStatus health once per interval seconds. It also spawns the sparks prefab wherever anything
 * enters.
 */
using UnityEngine;

public class DamageLava : MonoBehaviour {
    public int damage = 10;
    public float interval = 1;
    public GameObject sparks;
    public float timer;
    public float audioTimeLimit = 1;
    AudioSource audio;
    // Use this for initialization
    void Start () {
       audio = GetComponent<AudioSource>();
       timer = interval;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay(Collider other) {
        if (other.gameObject.layer == 10) {
            // Start and OnTriggerExit both reset timer to interval, so the first hit lands only
            // after a full interval spent inside.
            if (timer > 0) {
                timer -= Time.deltaTime;
            } else {
                timer = interval;
                other.gameObject.GetComponent<MainStatus>().health -= damage;
            }


        }
    }
    void OnTriggerEnter(Collider other) {
        if (sparks) {
            // Sparks appear half a unit below the entering object's origin.
            Instantiate(sparks, other.transform.position + new Vector3(0, -.5f, 0), Quaternion.identity);
        }
    }

    void OnTriggerExit() {
        timer = interval;
    }

    
}
