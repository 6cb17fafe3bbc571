using UnityEngine;

/// <summary>
/// Plays the ending messages as CallEnding objects lower counter. Starting from 4: 2 plays
/// message2, 1 plays message3, and 0 loads build index 16.
/// </summary>
public class BossEnde : MonoBehaviour {

    public AudioSource aud;
    public AudioClip message1;
    public AudioClip message2;
    public AudioClip message3;
    public AudioClip message4;
    public GameObject sparkles;


    public int counter = 4;

    public bool once1 = true;
    public bool once2 = true;
    public bool once3 = true;
    public bool once4 = true;

    // Use this for initialization
    void Start () {
        aud = GetComponent<AudioSource>();
	}

    //ON TriggerEnter
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Plays only on the first Player entry and sets ManagerAudio.inExit.
            if (once1)
            {
                aud.PlayOneShot(message1);
                once1 = false;
                ManagerAudio.inExit = true;
            }
        }
    }

    // Update is called once per frame
    void Update () {
        

        if (once2)
        {
            // Each step tests for its value or below, so two decrements in the same frame skip no
            // step.
            if (counter <= 2)
            {
                once2 = false;
                print("2 less");
                aud.PlayOneShot(message2);
            }
        }

        if (once3)
        {
            if (counter <= 1)
            {
                once3 = false;
                print("3 less");
                aud.PlayOneShot(message3);
            }
        }

        if (once4)
        {
            if (counter <=0)
            {
                Application.LoadLevel(16);
            }
        }
    }
}
