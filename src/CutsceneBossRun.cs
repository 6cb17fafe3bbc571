/*
 * Wakes the boss once the Player-tagged object, looked up in Start, comes within 8 units. On that
 * frame it sets the Animator's "awake" trigger, enables the audio source and starts a timed bomb
 * sequence. Clearing alive stops the distance check, so the sequence runs only once. The sequence
 * waits, activates buzzer, then drops two volleys of three bombs at spawnpoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CutsceneBossRun : MonoBehaviour {

    public GameObject target;
    public float distance;
    public Transform spawnpoint;
    public GameObject bomb;

    private CharacterController controller;
    private NavMeshAgent agent;
    private Animator anim;
    private AudioSource aud;
    public AudioClip souAwake;
    public GameObject buzzer;

    public bool alive = true;

   
   
    // Use this for initialization
    void Start () {

        target = GameObject.FindGameObjectWithTag("Player");
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        aud = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        // alive is cleared in the same frame the coroutine starts, so later frames neither measure
        // distance nor start a second sequence.
        if (alive)
        {
            distance = Vector3.Distance(transform.position, target.transform.position);
            if (distance < 8)
            {
                anim.SetTrigger("awake");
                aud.enabled = true;
                StartCoroutine(Attacka());
                alive = false;
            }
        }


    }

    /// <summary>
    /// Timeline from the trigger: buzzer at 4 s, bombs at 6.5, 7.0 and 7.5 s, then after the 2 s
    /// gap at 9.5, 10.0 and 10.5 s.
    /// </summary>
    IEnumerator Attacka()
    {
        yield return new WaitForSeconds(4f);
        buzzer.SetActive(true);
        yield return new WaitForSeconds(2.5f);

        //SHOT 1
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(2f);


        //SHOT 2
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bomb, spawnpoint.position, Quaternion.identity);
    }



}
