/*
 * Drives a self-destructing chaser with a four-state machine that runs once per frame in Update.
 * Idle holds the agent in place until the player is between attackrange and maxrange. Unless
 * evenIfBlind is set, a raycast from the enemy must also reach the player first. Run then steers
 * the NavMeshAgent at the player. Reaching attackrange while GameManager.playerAlive is true, or
 * health dropping to zero, leads to die, which spawns gibbs and reports the kill. Exit destroys
 * the object on the following frame. Start registers the enemy by incrementing
 * GameManager.enemies.
 */
using UnityEngine;

public class EnemyAutoBomb : MainStatus
{
    [Header("Set this all up")]
    public GameObject gibbs;
    public AudioClip audScream;
    public bool evenIfBlind;
    public GameObject body;
    [Header("Do Not Change This")]
    public GameObject myPlayer;
    public float distance;
    [Header("Finetune Behaviour here")]
    public float maxrange = 25.0f;
    public float attackrange = 1.5f;
    public bool alive = true;
    private CharacterController controller;
    private UnityEngine.AI.NavMeshAgent agent;
    private AudioSource aud;
    public enum myStates
    {
        idle,
        run,
        die,
        exit
    }

    public myStates currentState;
    void Start()
    {

        myPlayer = GameObject.FindGameObjectWithTag("Player");
        controller = GetComponent<CharacterController>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        aud = GetComponent<AudioSource>();
        currentState = myStates.idle;
        GameManager.enemies++;
    }

    void Update()
    {
        if (myPlayer)
        {
            distance = Vector3.Distance(transform.position, myPlayer.transform.position);
        }

        // The alive check stops this from re-entering die after die has run once, so KillEnemy and
        // the gibbs spawn each happen a single time.
        if (health <= 0 && alive)
        {
            currentState = myStates.die;
        }
        switch (currentState)
        {
            case myStates.idle:
                agent.SetDestination(transform.position);
                if (distance < maxrange && distance > attackrange)
                {
                    if (!evenIfBlind)
                    {
                        Vector3 rel = myPlayer.transform.position - transform.position;
                        RaycastHit hit;
                        if (Physics.Raycast(transform.position, rel, out hit))
                        {
                            if (hit.collider.gameObject == myPlayer)
                            {
                                currentState = myStates.run;
                                aud.enabled = true;
                                GetComponent<AudioSource>().PlayOneShot(audScream);
                            }

                        }
                    }
                    else
                    {
                        currentState = myStates.run;
                        aud.enabled = true;
                        GetComponent<AudioSource>().PlayOneShot(audScream);
                    }
                }

                break;
            case myStates.run:
                // Wobbles the body between -5 and +5 degrees around its local Z. PingPong climbs
                // from 0 to 10 at 80 per second, so at Time.time 0.1 the value is 8 and the tilt
                // is 3 degrees.
                body.transform.localRotation = Quaternion.Euler(0, 0, Mathf.PingPong(Time.time * 80, 10) - 5);
                agent.SetDestination(myPlayer.transform.position);

                if (distance < attackrange && GameManager.playerAlive)
                {
                    currentState = myStates.die;
                }
                // The extra 4 units give hysteresis. With maxrange 25 the chase starts inside 25
                // units but only gives up beyond 29, so the state does not flip back and forth at
                // the edge.
                if (distance > maxrange + 4)
                {
                    aud.enabled = false;
                    currentState = myStates.idle;
                }
                break;
            case myStates.die:
                alive = false;
                agent.isStopped = true;
                // Setting exit here defers Destroy to the next frame, after this frame's gibbs
                // spawn and kill report.
                currentState = myStates.exit;
                Instantiate(gibbs, transform.position, Quaternion.identity);
                LevelManager.instance.gc.KillEnemy();
                break;
            case myStates.exit:
                Destroy(gameObject);
                break;

        }

    }

}
