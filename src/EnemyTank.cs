/*
 * Runs a tank enemy as a per-frame state machine with two coroutine attacks. Idle waits until the
 * player is in range and, unless evenIfBlind is set, visible by raycast. Run drives the
 * NavMeshAgent toward the player with the walk animation and gear sound. At attackrange a die roll
 * picks either the missile volley (attack2) or the tesla beam (attack); that coroutine re-arms
 * attackready and sends the state back to run when it finishes. Zero health, or losing the
 * remoteControl object while remoteControlled is set, leads to die, which stops all coroutines and
 * starts a timed death that reports the kill and destroys the tank.
 */
using UnityEngine;
using System.Collections;

public class EnemyTank : MainStatus
{
    public bool evenIfBlind;

    //references
    [Header("Set this all up")]
    public GameObject gibbs;
    public GameObject teslaParticles;
    public Transform firehole1;
    public Transform firehole2;
    public Transform firehole3;
    public Transform firehole4;
	public GameObject missile;
	public GameObject missile2;
	public AudioClip audScream;
    public AudioClip audAttack;
    public AudioClip sndStopped;
    public AudioClip sndTesla;
    public GameObject gearSoundHolder;
    public GameObject remoteControl;
    public bool remoteControlled;

    [Header("Do Not Change This")]
    public int myDice;
    public float timerState1;

    public GameObject myPlayer;

    public float distance;

    CharacterController controller;
    UnityEngine.AI.NavMeshAgent agent;
    private AudioSource aud;
    private Animation anim;

    public ArcReactor_Launcher myArcLauncher;

    [Header("Finetune Behaviour here")]
    public float maxrange = 25.0f;
	public float attackrange = 1.5f;
    public int teslaDamage = 20;
    public bool goState1 = true;
    public bool alive = true;
    public bool attackready = true;
    /// <summary>
    /// Lets the arc ray launch once per entry into an attack; run sets it back to true each time it
    /// hands over to an attack state.
    /// </summary>
    public bool doOnce = true;
    public int rotspeed = 80;

    public enum myStates
    {
        idle,
        sighted,
        run,
        attack,
        attack2,
        die,
        exit
    }

    public myStates currentState;
	void Start()
	{
		
		myPlayer = GameObject.FindGameObjectWithTag ("Player");
		controller = GetComponent<CharacterController> ();
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
        aud = GetComponent<AudioSource>();
        anim = GetComponent<Animation>();
        // The arc launcher must sit on firehole4, which is also the aim point of the tesla attack.
        myArcLauncher = firehole4.gameObject.GetComponent<ArcReactor_Launcher>();
        currentState = myStates.idle;
        GameManager.enemies++;
	}

	void Update()
	{
		if (myPlayer) distance = Vector3.Distance(transform.position, myPlayer.transform.position);

        // A destroyed remoteControl object compares as false in Unity, so losing it kills a
        // remote-controlled tank. Clearing remoteControlled first keeps this branch from firing
        // again.
        if (remoteControlled && !remoteControl)
        { remoteControlled = false;
            currentState = myStates.die;
        }

        if (health <= 0 && alive)
        {
            currentState = myStates.die;
        }

        switch (currentState)
        {
            case myStates.idle:
                anim.Stop();
                agent.SetDestination(transform.position);

                if ((distance < maxrange) && (distance > attackrange))
                {
                    if(!evenIfBlind)
                    { 
                    Vector3 rel = myPlayer.transform.position - transform.position;
                    RaycastHit hit;
                    if (Physics.Raycast(transform.position, rel, out hit))
                        {
                            if (hit.collider.gameObject == myPlayer)
                            {
                                currentState = myStates.run;
                                gearSoundHolder.SetActive(true);
                                aud.PlayOneShot(audScream);
                            }
                            
                        }
                    }
                    else
                    {
                        currentState = myStates.run;
                        gearSoundHolder.SetActive(true);
                        aud.PlayOneShot(audScream);
                    }

                }

                break;
            case myStates.run:
                anim.Play("anim_tank3_walk");
                agent.SetDestination(myPlayer.transform.position);

                if ((distance < attackrange) && GameManager.playerAlive)
                {
                    // Random.Range with ints excludes the upper bound, so the roll is 1 to 6. A
                    // roll of 4, 5 or 6 chooses the tesla attack and 1, 2 or 3 chooses the
                    // missiles, an even split.
                    myDice = Random.Range(1, 7);
                    gearSoundHolder.SetActive(false);
                    if (myDice > 3){ currentState = myStates.attack; }
                    else { currentState = myStates.attack2; }
                    doOnce = true;

                }
                // The tank leaves the chase only beyond maxrange + 4 (29 with the default 25),
                // which is wider than the 25 needed to start it, so it does not flip between
                // states at the edge.
                if (distance > maxrange + 4)
                {
                    gearSoundHolder.SetActive(false);
                    currentState = myStates.idle;
                }
                break;
            case myStates.attack2:
                anim.Stop();
                agent.SetDestination(transform.position);
					// The tank stands still and turns toward the player at rotspeed degrees per
					// second, so the missiles leave from fireholes that face the target.
					Quaternion rotationA = Quaternion.LookRotation (myPlayer.transform.position - transform.position);
					transform.rotation = Quaternion.RotateTowards (transform.rotation, rotationA, Time.deltaTime * rotspeed);

                if (attackready)
                {
                    attackready = false;
                    StartCoroutine(AttackBomb());
                    ManagerAudio.actionlevel = ManagerAudio.actionlevel + 3;
                }
                // Because of the 0.5 margin, with attackrange 1.5 the tank resumes chasing only
                // past 2.0 units, not as soon as the player steps back over 1.5.
                if (distance - 0.5f > attackrange) {
                    gearSoundHolder.SetActive(true);
                currentState = myStates.run; }
                break;
            case myStates.attack:
                agent.SetDestination(transform.position);

                if (attackready)
                {
                    attackready = false;
                    StartCoroutine(AttackLasor());
                    aud.PlayOneShot(audAttack);
                    ManagerAudio.actionlevel = ManagerAudio.actionlevel + 3;
                }
                if (distance - 0.5f > attackrange)
                {
                    gearSoundHolder.SetActive(true);
                    currentState = myStates.run;
                }
					break;
            case myStates.die:
                alive = false;
                agent.SetDestination(transform.position);
                attackready = false;
                // Stopping coroutines here prevents a pending attack from setting the state back
                // to run after death. Die then moves to exit, which does nothing while the Die
                // coroutine runs.
                StopAllCoroutines();
                StartCoroutine(Die());
                currentState = myStates.exit;
				break;
            case myStates.exit:
                break;
        }

    }

    /// <summary>
    /// Plays the stop sound and death animation, holds 1.5 seconds, stops the animation and waits
    /// another 1.5 seconds. Only then does it report the kill and remove the tank, so the wreck
    /// stays visible for 3 seconds.
    /// </summary>
    IEnumerator Die()
    {
        aud.PlayOneShot(sndStopped);
        anim.Play("anim_tank3_die");
        yield return new WaitForSeconds(1.5f);
        anim.Stop();
        yield return new WaitForSeconds(1.5f);
        LevelManager.instance.gc.KillEnemy();
        Destroy(this.gameObject);
        Instantiate(gibbs, transform.position, transform.rotation);
    }
    /// <summary>
    /// Fires four missiles 0.3 seconds apart, from fireholes 1, 2, 3 and then 1 again. It waits 1.5
    /// seconds more before re-arming and returning to run, so a full cycle takes 2.7 seconds.
    /// </summary>
    IEnumerator AttackBomb()
    {
        
        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole1.position, firehole1.rotation);
        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole2.position, firehole2.rotation);
        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole3.position, firehole3.rotation);
        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole1.position, firehole1.rotation);
        yield return new WaitForSeconds(1.5f);
        attackready = true;
        gearSoundHolder.SetActive(true);
        currentState = myStates.run;
    }
    /// <summary>
    /// Spins up for 0.3 seconds, aims firehole4 and spawns the tesla particles, then waits one
    /// second before checking line of sight from the tank body.
    /// </summary>
    IEnumerator AttackLasor()
    {
        anim.Play("anim_tank3_tesla_on");
        yield return new WaitForSeconds(0.3f);
        anim.Stop();
        firehole4.LookAt(myPlayer.transform.position);
        Instantiate(teslaParticles, firehole4.position, Quaternion.identity);
        yield return new WaitForSeconds(1);

        Vector3 relPlayerPos = myPlayer.transform.position - transform.position;
        RaycastHit hit;
        // Damage lands only if the first collider on the ray is the player. If anything else is in
        // between, the attack ends early and re-arms at once.
        if (Physics.Raycast(transform.position, relPlayerPos, out hit))
        {
            if (hit.collider.gameObject == myPlayer)
            {
                //dealing damage
                myPlayer.GetComponent<MainStatus>().health = myPlayer.GetComponent<MainStatus>().health - teslaDamage;
                aud.PlayOneShot(sndTesla);
                firehole4.LookAt(myPlayer.transform.position);
                // Run set doOnce to true on the way in, so only the first successful beam of each
                // attack entry launches the visible arc.
                if (doOnce)
                {
                    myArcLauncher.LaunchRay();
                    doOnce = false;
                }
                yield return new WaitForSeconds(0.4f);
                anim.Play("anim_tank3_tesla_off");
                yield return new WaitForSeconds(0.3f);
                anim.Stop();



                // Together with the 0.4 and 0.3 second waits above, the tank re-arms 1.9 seconds
                // after the hit.
                yield return new WaitForSeconds(1.2f);
                attackready = true;
                gearSoundHolder.SetActive(true);
                currentState = myStates.run;
            }
            else
            {
                gearSoundHolder.SetActive(true);
                attackready = true;
                currentState = myStates.run;
            }

        }
    }
}
