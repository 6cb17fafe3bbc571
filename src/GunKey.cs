/*
 * A held key that sets the shared ManagerAmmoRedux.key1 flag while enabled and clears it when
 * disabled; Keylock reads that flag. When the game is not paused, Fire1 or interact starts
 * RaiseKey, which pushes the key 0.3 forward, waits, and pulls it back. ready blocks further
 * presses until then.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GunKey : MonoBehaviour
{
    public AudioClip sndUseKey;

    LevelManager lvlManager;
    AudioSource audio;
    bool ready = true;

    void OnEnable()
    {
        ManagerAmmoRedux.key1 = true;
    }

    void Start()
    {
        lvlManager = FindObjectOfType<LevelManager>();
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (lvlManager.gc.isPaused)
        {
            return;
        }

        if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("interact"))
        {
            if (ready)
            {
                ready = false;
                StartCoroutine(RaiseKey(0.6f));
            }
        }

    }

    void OnDisable()
    {
        ManagerAmmoRedux.key1 = false;
    }

    IEnumerator RaiseKey(float waitTime)
    {
        audio.PlayOneShot(sndUseKey);
        transform.localPosition += new Vector3(0, 0, 0.3f);
        yield return new WaitForSeconds(waitTime);
        // The same 0.3 is taken back off, so the key returns to where it was before the press.
        transform.localPosition -= new Vector3(0, 0, 0.3f);
        ready = true;

    }

}
