/*
 * Tracks a set of objects that get switched off one by one, and lets the player switch them all
 * back on with a nearby button. Each call to OneGoInactive counts one more, and the child
 * TextMeshPro shows countNow/countAll. When the count reaches the array length, the button is
 * armed, its material changes and the confetti appears. Pressing interact within 3 units then
 * plays a sound, restores the start material and calls TurnAllOn, which reactivates every entry
 * and resets the count.
 */
using UnityEngine;
using TMPro;

public class ButtonRespawnArray : MonoBehaviour
{
    AudioSource aud;
    public AudioClip souPling;
    public AudioClip souAll;
    public AudioClip souNope;
    TextMeshPro textmesh;
    GameObject myTextMeshPro;


    public GameObject confetty;

    public GameObject[] mySpawns;
    int countAll;
    int countNow;
    GameObject Player;

    public bool btnActive = false;

    Renderer myRender;
    Material startMaterial;
    public Material newMaterial;

    // Start is called before the first frame update
    void Start()
    {
        countAll = mySpawns.Length;
        countNow = 0;


        aud = GetComponent<AudioSource>();

        textmesh = GetComponentInChildren<TextMeshPro>();
        textmesh.text = countNow + "/" + countAll;

        myRender = GetComponent<Renderer>();
        startMaterial = myRender.material;

        Player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("interact"))
        {
            float dist = Vector3.Distance(Player.transform.position, transform.position);
            // The distance is from the Player-tagged object to this button; pressing while the
            // button is not armed only plays the nope sound.
            if (dist < 3)
            {
                if (btnActive == false)
                {
                    aud.PlayOneShot(souNope);
                }
                else
                {
                    aud.PlayOneShot(souPling);

                    btnActive = false;
                    myRender.material = startMaterial;
                    TurnAllOn();
                }
            }
        }
    }// update

    // This function could be more elegant, but this is more clear.
    public void OneGoInactive()
    {
        countNow++;
        textmesh.text = countNow + "/" + countAll;

        // With 3 spawns, the third call shows 3/3 and arms the button; any further call before a
        // reset shows 4/3, arms it again and plays souAll again.
        if (countNow >= countAll)
        {
            aud.PlayOneShot(souAll);
            btnActive = true;
            myRender.material = newMaterial;
            if (confetty)
            {
                confetty.SetActive(true);
            }
        }
        else
        {
            aud.PlayOneShot(souPling);
        }

    }

    public void TurnAllOn()
    {
        // The loop runs over countAll entries, so every slot in mySpawns must hold an object.
        for (int i = 0; i < countAll; i++)
        {
            mySpawns[i].SetActive(true);
        }
        countAll = mySpawns.Length;
        // The count starts again at zero and the label goes back to 0/N, so the next round of
        // OneGoInactive calls counts up from scratch.
        countNow = 0;
        textmesh.text = countNow + "/" + countAll;
    }
}// class
