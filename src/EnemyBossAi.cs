/*
 * Boss controller that caches the player and its own components in Start, then in Update decides
 * when the boss wakes and when it dies. It wakes once, with the "awake" trigger and noiser
 * activated, when the player first comes within 5 units. It dies once, through the "killed"
 * trigger, when the damager object is gone, or whenever Ctrl+K is pressed. The public methods
 * start the two bullet patterns or play single clips for other code to call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyBossAi : MonoBehaviour {


    public GameObject target;
    public float distance;

    private CharacterController controller;
    private NavMeshAgent agent;
    private Animator anim;
    private AudioSource aud;
    public AudioClip jump;
    public AudioClip land;
    public AudioClip stomp;
    public AudioClip pump;
    

    public GameObject bullet1;
    public bool fire1;
    public Transform firehole2;
    public GameObject bullet2;

    public GameObject damager;
    public bool alive = true;
    public bool mortal = true;
    public GameObject noiser;
    // Use this for initialization
    void Start () {

        target = GameObject.FindGameObjectWithTag("Player");
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        aud = GetComponent<AudioSource>();
        
    }

    public void DoStuff()
    {
        StartCoroutine(Attacka2());
    }
    public void FireMode1()
    {
        StartCoroutine(Attacka());
    }

	// Update is called once per frame
	void Update () {

        // Ctrl+K also clears mortal, so the damager check below cannot set the killed trigger a
        // second time.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.K))
        {
            mortal = false;
            anim.SetTrigger("killed");
        }

        if (mortal == true)
        {
            // Unity's object comparison makes this true both when damager was never assigned and
            // when its GameObject has been destroyed; mortal is cleared so the trigger is set only
            // once.
            if(this.damager == false) 
            {
                mortal = false;
            anim.SetTrigger("killed");
                print("boss is dead");
            }
        }
        

       // alive is cleared on the first frame the player is within 5 units, so the awake trigger
       // and noiser activation happen once.
       if (alive == true) { 
        distance = Vector3.Distance(transform.position, target.transform.position);
        if (distance <5)
        {
                alive = false;
                anim.SetTrigger("awake");
                noiser.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fires two bullet1 shots from 1 unit above the boss, 1.5 s apart, playing jump then land; the
    /// second shot is yawed 7.5 degrees, since multiplying by identity leaves the Euler rotation
    /// unchanged.
    /// </summary>
    IEnumerator Attacka()
    {

        aud.PlayOneShot(jump);
        //SHOT 1
        Instantiate(bullet1, transform.position + new Vector3(0, 1, 0), Quaternion.identity);
        yield return new WaitForSeconds(1.5f);
        //SHOT 2
        aud.PlayOneShot(land);
        Instantiate(bullet1, transform.position + new Vector3(0,1,0), Quaternion.identity * Quaternion.Euler(0, 7.5f, 0));




    }


    /// <summary>
    /// Fires five bullet2 shots from firehole2 at yaws 0, 60, 120, 180 and 240 degrees, at 0, 0.3,
    /// 0.8, 1.1 and 1.4 s after the call.
    /// </summary>
    IEnumerator Attacka2()
    {

        //STREET 1
        Instantiate(bullet2, firehole2.position, Quaternion.Euler(0, 0, 0));
        yield return new WaitForSeconds(0.3f);
        Instantiate(bullet2, firehole2.position, Quaternion.Euler(0, 60, 0));
        yield return new WaitForSeconds(0.5f);
        Instantiate(bullet2, firehole2.position, Quaternion.Euler(0, 120, 0));
        yield return new WaitForSeconds(0.3f);
        Instantiate(bullet2, firehole2.position, Quaternion.Euler(0, 180, 0));

        //STREET 2
        yield return new WaitForSeconds(0.3f);

        //STREET 3
        Instantiate(bullet2, firehole2.position, Quaternion.Euler(0, 240, 0));

    }

    public void RandomStomp()
    {
        aud.PlayOneShot(stomp);
    }

    public void PumpSound()
    {
        aud.PlayOneShot(pump);
    }
}
