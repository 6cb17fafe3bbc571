/*
 * Plays mySoundTest three times, one second apart, on a mouse click. activ ignores clicks while
 * the sequence runs and is restored one second after the last play, so a new click works after
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playAudioOnce : MonoBehaviour {
    public AudioClip mySoundTest;

    public bool play;

    public bool activ = true;
    void OnMouseDown() {
        if(activ){
        StartCoroutine("myAudioPlayer");
            activ = false;
        }
    }

    IEnumerator myAudioPlayer() {
        GetComponent<AudioSource>().PlayOneShot(mySoundTest);
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().PlayOneShot(mySoundTest);
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().PlayOneShot(mySoundTest);
        yield return new WaitForSeconds(1);
        activ = true;
    }
}
