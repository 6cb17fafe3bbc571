/*
 * Runs a wandering enemy that steers a NavMeshAgent and fires Animator triggers. While unaware it
 * alternates between idling and walking to random nearby points. The first time the object named
 * "player" comes within distAwake, it switches to chase, and it drops the chase beyond distLooseP.
 * The once flag runs each state's entry actions on its first frame, so every transition sets once
 * to true.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyChanWalker : MainStatus {


    public enum myStates { idle, walk, chase, attack, hurt, die, dead }

    public float speedTurn = 1;
    public float speed = 4;
    public float attackrange = 2;
    public bool alive = true;
    public float timerDurration = 2;
    private Animator myAnimator;
    private AudioSource myAudioSource;
    public GameObject myPlayer;
    public float distancePlayer;
    public CharacterController controller;
    public int distLooseP = 20;
    public int distAwake = 15;
    private NavMeshAgent agent;
    public Vector3 dirToPl;
    public myStates currentState;
    public float healthTemp;
    public float dieTimer;
    public float hurttime;
    public bool aware;
    public bool once;
    public bool once2 = true;
    public float distAgent;




    // Use this for initialization
    private void Start() {
        myAnimator = GetComponent<Animator>();
        myAudioSource = GetComponent<AudioSource>();
        myPlayer = GameObject.Find("player");
        controller = GetComponent<CharacterController>();
        agent = GetComponent<NavMeshAgent>();
        healthTemp = health;
        dieTimer = 0;
        hurttime = 1;
        currentState = myStates.idle;
    }

    // Update is called once per frame
    private void Update() {

        // Walk uses this remaining path length to tell when its random destination has been
        // reached.
        distAgent = agent.remainingDistance;

        if (alive) {
            distancePlayer = Vector3.Distance(this.transform.position, myPlayer.transform.position);

            // once2 makes this wake-up fire a single time, so after losing the player the enemy
            // never re-awakens by distance.
            if (distancePlayer < distAwake && once2) {
                aware = true;
                once2 = false;
                myAnimator.SetTrigger("walk");
                // Setting hurttime here makes every hurt after waking last 0.6 seconds instead of
                // the 1 second set in Start.
                hurttime = .6f;
                currentState = myStates.chase;
            }

            if (healthTemp != health) {

                if (health > 0) {
                    myAnimator.SetTrigger("hurt");
                    currentState = myStates.hurt;
                    agent.SetDestination(transform.position);
                } else {
                    currentState = myStates.die;
                    alive = false;
                }


            }


        }

        switch (currentState) {
            case myStates.idle:

                if (once) {
                    once = false;
                    myAnimator.SetTrigger("idle");
                    agent.SetDestination(transform.position);
                }

                if (!aware) {

                    // An unaware enemy rests for timerDurration seconds (2 at first, then 4 to 6).
                    // It then walks to a random point up to 7 units away on x and z.
                    if (timerDurration > 0) {
                        timerDurration -= Time.deltaTime;
                    } else {
                        timerDurration = Random.Range(4f, 6f);
                        currentState = myStates.walk;
                        myAnimator.SetTrigger("walk");
                        Vector3 tempDest = transform.position + new Vector3(Random.Range(-7f, 7f), 0, Random.Range(-7f, 7f));
                        agent.SetDestination( tempDest);
                    }
                } else {
                   
                    // An aware enemy passes straight to chase, with once set so the walk trigger
                    // fires.
                    currentState = myStates.chase;
                    once = true;
                }

                

                break;
            case myStates.walk:
               
                timerDurration -= Time.deltaTime;
                // A walk ends on arrival within 0.5 units or when its 4 to 6 second budget runs
                // out, such as for a point the agent cannot reach.
                if(distAgent < .5f || timerDurration < 0) {
                    timerDurration = Random.Range(4f, 6f);
                    currentState = myStates.idle;
                    once = true;
                }
                break;
            case myStates.chase:
                if (once) {
                    once = false;
                    myAnimator.SetTrigger("walk");
                }

                

                agent.SetDestination(myPlayer.transform.position);

                // Entering attack needs the player within attackrange minus 0.5 (1.5 with the
                // default 2), while leaving needs more than attackrange, which leaves a 0.5 band
                // between them.
                if (distancePlayer < attackrange-.5f && aware) {
                    currentState = myStates.attack;
                    once = true;
                }
                // Losing the player clears aware and returns to idle, so the enemy wanders again.
                if (distancePlayer > distLooseP) {
                    aware = false;
                    currentState = myStates.idle;
                    once = true;
                }
                break;
            case myStates.attack:
                dirToPl = myPlayer.transform.position - transform.position;
                dirToPl.y = 0;
                // Zeroing y keeps the turn horizontal, and Slerp by speedTurn * deltaTime eases
                // the facing toward the player.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dirToPl), speedTurn * Time.deltaTime);
                if (once) {
                    once = false;
                    
                    myAnimator.SetTrigger("attack");
                }
                if (distancePlayer > attackrange) {
                    myAnimator.SetBool("attacking", false);
                    myAnimator.SetBool("walking", true);
                    myAnimator.SetTrigger("walk");
                    // Leaving attack goes to walk, not chase; walk then times out into idle, which
                    // chases again while the enemy is aware.
                    currentState = myStates.walk;
                }
                break;
            case myStates.hurt:
                healthTemp = health;
                hurttime -= Time.deltaTime;
                if (hurttime <= 0) {
                    myAnimator.SetTrigger("walk");
                    hurttime = .6f;
                    // Hurt always resumes chase, even for an enemy that has not woken or has lost
                    // the player.
                    currentState = myStates.chase;
                }
                break;
            case myStates.die:
                agent.SetDestination(transform.position);
                myAnimator.SetTrigger("dead");
                currentState = myStates.dead;
                break;
            case myStates.dead:
                // Only the CharacterController is destroyed; the agent remains, and the
                // remainingDistance read at the top of Update keeps using it.
                alive = false;
                Destroy(controller);
                break;
            default:
                break;
        }

        // for testing & non mouse guys
        if (Input.GetKeyDown(KeyCode.Y)) {
            myAnimator.SetTrigger("hurt");
        }
        if (Input.GetKeyDown(KeyCode.V)) {
            currentState = myStates.die;
        }

    }



    public void ExitAttack(string myString) {
    }
    public void PlayAudio() {
        // A hit is judged by the distance at call time and deals a fixed 10; the sound plays
        // either way.
        if (distancePlayer <= attackrange) {
            print("Got You! at: " + distancePlayer);
            DealDamage(10);
        } else {
            print("Missed! at: " + distancePlayer);
        }
        myAudioSource.Play();
    }

    public void DealDamage(int damage) {
        myPlayer.GetComponent<MainStatus>().health -= damage;
    }
}
