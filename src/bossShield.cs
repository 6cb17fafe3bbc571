/*
 * While shieldet is set, any trigger entry plays the hit clip and shows the renderer for 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossShield : MonoBehaviour {
    AudioSource aud;
    public AudioClip souShieldhit;
    public bool shieldet = true;
	// Use this for initialization
	void Start () {
        aud = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (shieldet)
        {
            StartCoroutine(Shieldflash());
        }
    }

    /// <summary>
    /// Overlapping hits run separate coroutines: after hits at 0 and 0.1 s, the first hides the
    /// renderer at 0.2 s, before the second's 0.2 s has passed.
    /// </summary>
    IEnumerator Shieldflash()
    {

        aud.PlayOneShot(souShieldhit);
        GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<Renderer>().enabled = false;
    }
}
