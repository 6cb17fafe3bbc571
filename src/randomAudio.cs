/*
 * Starting 3 seconds after Start, plays a random audSteps clip at a fixed interval chosen once
 * between myMin and myMax - 1 whole seconds.
 */
using UnityEngine;

public class randomAudio : MonoBehaviour {

    AudioSource audioPlayer;
    public AudioClip[] audSteps;

    bool ready = true;
    public int myMin = 8;
    public int myMax = 15;
    public float myRange = 5;

    // Use this for initialization
    void Start () {
        audioPlayer = GetComponent<AudioSource>();
        myRange = Random.Range(myMin, myMax);
        InvokeRepeating("PlaySomeSound", 3, myRange);
    }
    void PlaySomeSound() {
        // This new value does not change the running repeat period.
        myRange = Random.Range(myMin, myMax);
        int selected = Random.Range(0, audSteps.Length);
        audioPlayer.PlayOneShot(audSteps[selected]);
    }

}
