/*
 * Plays a random audSteps clip through the attached AudioSource whenever a collision's relative
 * speed exceeds 6.
 */
using UnityEngine;

public class CollisPLaySound : MonoBehaviour {

    AudioSource audioPlayer;
    public AudioClip[] audSteps;

    private void Start() {
        audioPlayer = GetComponent<AudioSource>();

    }

    void OnCollisionEnter(Collision collision) {
        if (collision.relativeVelocity.magnitude > 6) {
            int selected = Random.Range(0, audSteps.Length);
            audioPlayer.PlayOneShot(audSteps[selected]);
        }
    }

}
