using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class flashflare : MonoBehaviour {

   

    void OnMouseDown()
    {
        // Restarting by name makes a new click reset the flash instead of stacking a second
        // coroutine.
        StopCoroutine("FlashFlareCR");
        StartCoroutine("FlashFlareCR");
    }

    IEnumerator FlashFlareCR()
    {
        float waitTime = 2;
        float startSeconds = .1f;
        float endSeconds = .1f;
        float maxIntensity = 2;
        float timer = 0;

        while (timer < 1)
        {
            // Dividing by startSeconds makes timer reach 1 after about 0.1 seconds, peaking
            // intensity at maxIntensity.
            timer += Time.deltaTime / startSeconds;

            GetComponent<Light>().intensity = timer * maxIntensity;
            yield return null;
        }

        // Holds the peak for 2 seconds, then fades over about 0.1 seconds.
        yield return new WaitForSeconds(waitTime);

        while (timer > 0)
        {
            timer -= Time.deltaTime / endSeconds;

            GetComponent<Light>().intensity = timer * maxIntensity;

            yield return null;
        }

        // Forces exactly 0, because the last decrement can overshoot below zero.
        GetComponent<Light>().intensity = 0;
    }
}
