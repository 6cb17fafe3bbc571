/*
 * Plays one randomly chosen voice clip at start; the int Random.Range excludes Length, so the
 * index stays valid.
 */
using UnityEngine;
using UnityEngine.UI;



public class RandomAudio : MonoBehaviour
{
    public AudioSource aud;
    public AudioClip[] voiceClips;

    void Start()
    {
        
        aud = this.GetComponent<AudioSource>();
        aud.PlayOneShot(voiceClips[Random.Range(0, voiceClips.Length)]);
            
    }
}
