/*
 * Shows a shield briefly whenever the inherited health changes. Update compares health with the
 * last value it saw, and each change starts a coroutine that enables the renderer, plays a buzz
 * and hides the renderer again after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyShield : MainStatus
{

    public float nowHealth;
    private Renderer rend;
    public AudioClip snd_buzz;
    private AudioSource aud;
    void Start()
    {
		aud = GetComponent<AudioSource> ();
        rend = GetComponent<Renderer>();
        nowHealth = health;
    }


    // Update is called once per frame
    void Update()
    {

        if (nowHealth != health)
        {
            StartCoroutine(ShieldFlash());
            nowHealth = health;
        }
            
    }

    IEnumerator ShieldFlash()
    {

        rend.enabled = true;
     
        aud.PlayOneShot(snd_buzz);
        yield return new WaitForSeconds(0.3f);
        rend.enabled = false;
    }
}
