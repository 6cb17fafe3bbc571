/*
 * Plays the bounce clip on the first collision only; once stays false afterwards, so later
 * collisions are silent.
 */
using UnityEngine;

public class onCollisSound : MonoBehaviour {
    public AudioSource speaker;
    public AudioClip bounce;
    public bool once = true;

    // Use this for initialization
    void Start () {
        speaker = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision other) {

        if (once) {
            speaker.PlayOneShot(bounce);
            once = false;
        }
    }
}
