/*
 * Drives a walking gun robot with a per-frame state machine. Each frame it refreshes distance and
 * uses a ray cast from the firehole to decide whether the player is visible. Taking damage
 * switches to hurt, zero health to die, and a set playerHeard flag forces sighted with a wider
 * maxrange. Idle waits for line of sight to the player inside maxrange, sighted pauses 0.8
 * seconds, and run chases with the NavMeshAgent. Attack stops, turns and starts the two-shot
 * coroutine, which re-arms and returns to run. Die reports the kill, spawns gibbs and destroys the
 * object at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class EnemyWalkerBot : MainStatus
{
    //references
    [Header("Set this all up")]
    public GameObject gibbs;
    public Transform firehole;
	public GameObject missile;
	public AudioClip audScream;
	public AudioClip audHurt;
	public AudioClip audAttack;
    public GameObject soundWalking;

    [Header("Do Not Change This")]
    public GameObject myPlayer;
    public float distance;
    [SerializeField]
    bool playerVisible;
    /// <summary>
    /// Public so other code can set it; Update acts on it in the next frame and clears it.
    /// </summary>
    public bool playerHeard;
    private CharacterController controller;
    private NavMeshAgent agent;
    private Animation myAnim;
    private AudioSource myAudio;

    [Header("Finetune Behaviour here")]
    public float speed = 4.0f;
    public int turnSpeed = 150;
    public float maxrange = 14.0f;
	public float attackrange = 6.0f;
    [SerializeField]
    float pauseSight;
    [SerializeField]
    float pauseHurt;
    [SerializeField]
    float hurttime;
    /// <summary>
    /// Health as of the end of the last hurt reaction; any difference while health is above zero
    /// means new damage.
    /// </summary>
    float healthTemp;
    public float attackpause = 1.0f;
    [SerializeField]
    public bool alive = true;
    [SerializeField]
    public bool attackready = true;
    [SerializeField]
    public bool doOnce = true;

	public enum myStates
	{

	hurt,
	idle,
		sighted,
		run,
		attack,
		die

	}

	public myStates currentState;

	void Start()
	{
        // The sighted pause counts down from 0 to -0.8 and the hurt pause from 0 to -pauseHurt, so
        // these starting values fix both delays.
        pauseSight = 0.0f;
        pauseHurt = 1.6f;
        hurttime = 0;
        myPlayer = GameObject.FindGameObjectWithTag ("Player");
		controller = GetComponent<CharacterController> ();
		agent = GetComponent<NavMeshAgent> ();
		myAnim = GetComponent<Animation> ();
		myAudio = GetComponent<AudioSource> ();
        // Needed because hurt is the enum's first member and so its default value.
        currentState = myStates.idle;
        healthTemp = health;
        GameManager.enemies++;
    }

	void Update()
	{
        if (playerHeard)
        {
            currentState = myStates.sighted;
            myAudio.PlayOneShot(audScream);
            // After this the robot keeps the player in range up to 30 units instead of 14.
            maxrange = 30f;
            playerHeard = false;
        }

        if (alive) { distance = Vector3.Distance(transform.position, myPlayer.transform.position); }



        var fwd = myPlayer.transform.position- firehole.position;
        RaycastHit hit;
        if (Physics.Raycast(firehole.position, fwd, out hit))
        {
            if (hit.collider.gameObject == myPlayer)
            {
                playerVisible = true;


            }
            else
            {
                playerVisible = false;
            }
        }

        // While in hurt this keeps forcing hurt every frame, because healthTemp only catches up
        // when hurt ends. Further hits during hurt do not restart the timer.
        if (healthTemp != health && health > 0)
        {
            currentState = myStates.hurt;
        }

        if (health <= 0 && alive == true)
        {
            currentState = myStates.die;
        }

        switch (currentState)
        {
            case myStates.hurt:
                // hurttime counts down from 0. With pauseHurt 1.6 the robot recovers after 1.6
                // seconds and goes straight to run with maxrange 30.
                hurttime = hurttime - Time.deltaTime;
                myAnim.CrossFade("A_hurt"); ;
                // doOnce limits stopping the agent, muting the footsteps and playing the hurt
                // sound to the first frame of the reaction.
                if (doOnce)
                {
                    soundWalking.SetActive(false);
                    agent.SetDestination(transform.position);
                    myAudio.PlayOneShot(audHurt);
                    doOnce = false;
                }
                if (hurttime <= (-1 * pauseHurt)) { maxrange = 30;
                    soundWalking.SetActive(true);
                    currentState = myStates.run;
                    hurttime = 0;
                    doOnce = true;
                    healthTemp = health;
                }

                break;
            case myStates.idle:
                agent.SetDestination(transform.position);
                myAnim.Play("A_idle");

                if (distance < maxrange && distance > attackrange)
                {
					Vector3 rel = myPlayer.transform.position - transform.position;
					RaycastHit hit2;
					if(Physics.Raycast(transform.position,rel,out hit2))
					{
						if(hit2.collider.gameObject==myPlayer)
						{
							currentState = myStates.sighted;
							myAudio.PlayOneShot(audScream);

						}
					}

                }

                break;
            case myStates.sighted:
                pauseSight = pauseSight - Time.deltaTime;
                myAnim.CrossFade("A_idle");
                // With pauseSight starting at 0, this fires after 0.8 seconds in sighted. It also
                // raises ManagerAudio.actionlevel by 3.
                if (pauseSight <= (-0.8)) { pauseSight = 0; soundWalking.SetActive(true); currentState = myStates.run; ManagerAudio.actionlevel = ManagerAudio.actionlevel + 3; }
                break;
            case myStates.run:
                    agent.SetDestination(myPlayer.transform.position);
                    myAnim.CrossFade("A_Run");
                if (distance < attackrange)
                {
                    soundWalking.SetActive(false);
                    currentState = myStates.attack;
                    myAnim.Play("A_Attack");
                    myAudio.PlayOneShot(audAttack);
                }
                // The robot gives up only beyond maxrange + 2, for example 16 with the default 14.
                // Starting at 14 and leaving at 16 avoids flicker at the edge.
                if (distance > (maxrange + 2)) { soundWalking.SetActive(false); currentState = myStates.idle; }

                break;
            case myStates.attack:
                agent.SetDestination(transform.position);
				Quaternion rotationA = Quaternion.LookRotation (myPlayer.transform.position - transform.position);
                    transform.rotation = Quaternion.RotateTowards (transform.rotation, rotationA, Time.deltaTime * 150);
                // Shots wait for a clear line from the firehole, while the turn toward the player
                // continues at 150 degrees per second.
                if (attackready && playerVisible)
                {
                    attackready = false;
                    StartCoroutine(Attacka());
                    ManagerAudio.actionlevel = ManagerAudio.actionlevel + 3;
                }
                // With attackrange 6, the robot resumes running only past 6.5 units.
                if (distance - 0.5f > attackrange) { soundWalking.SetActive(true); currentState = myStates.run; }
                break;
            case myStates.die:
                ManagerAudio.actionlevel = ManagerAudio.actionlevel + 4;
                alive = false;
                LevelManager.instance.gc.KillEnemy();
                Instantiate(gibbs, transform.position, transform.rotation);
                Destroy(this.gameObject);
                break;
        }
    }


    /// <summary>
    /// Fires two missiles 0.3 seconds apart, then waits 1.5 seconds before re-arming, so one attack
    /// cycle takes 2.1 seconds. The coroutine itself hands the state back to run.
    /// </summary>
    IEnumerator Attacka()
    {

        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole.position, firehole.rotation);
        yield return new WaitForSeconds(0.3f);
        Instantiate(missile, firehole.position, firehole.rotation);
        yield return new WaitForSeconds(1.5f);
        attackready = true;
        soundWalking.SetActive(true);
        currentState = myStates.run;
    }
}
