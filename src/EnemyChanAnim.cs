/*
 * Runs a chasing enemy as a state machine that drives an Animator through bools and triggers, and
 * a NavMeshAgent toward the object named "player". While alive, each frame measures the distance
 * to the player, applies wake-ups and detects damage by comparing inherited health with
 * healthTemp. The switch then moves between states using distance thresholds. The maxrange leash
 * changes with events, and PlayAudio applies the actual hit.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyChanAnim : MainStatus {
    public enum myStates { idle, walk, attack, hurt, die, dead }
    public float speed = 4f;
    public int turnSpeed = 150;
    public float maxrange = 12;
    public float attackrange = 2;
    public float attackpause = 1;
    public bool attackready = true;
    public int damagedeal = 8;
    public bool alive = true;
    private Animator myAnimator;
    private AudioSource myAudioSource;
    public GameObject myPlayer;
    public float distance;
    public CharacterController controller;
    private NavMeshAgent agent;
    public Vector3 dir;
    public float dirpos;
    public myStates currentState;
    public float healthTemp;
    public float dieTimer;
    public float hurttime;
    public bool isAware;
    public bool endAnim;

    // Use this for initialization
    private void Start() {
        myAnimator = GetComponent<Animator>();
        myAudioSource = GetComponent<AudioSource>();
        myPlayer = GameObject.Find("player");
        controller = GetComponent<CharacterController>();
        agent = GetComponent<NavMeshAgent>();
        // healthTemp holds the last seen health, and any difference in Update, up or down, counts
        // as a hit.
        healthTemp = health;
        dieTimer = 0;
        hurttime = 1;
    }

    // Update is called once per frame
    private void Update() {
        if (alive) {
            distance = Vector3.Distance(this.transform.position, myPlayer.transform.position);
            
            // isAware is a one-shot wake-up: it forces walk, widens maxrange to 25 and clears
            // itself, so it fires once each time it is set.
            if(isAware){
                print("change");
                myAnimator.SetBool("walking",true);
                myAnimator.SetTrigger("walk");
                currentState = myStates.walk;
               maxrange = 25;
              isAware = false; 
            }
            
            
            
            // A click or LeftControl press within 10 units also makes the enemy chase, with a
            // leash of 20.
            if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.LeftControl)){
                if(distance < 10){
                myAnimator.SetBool("walking",true);
                myAnimator.SetTrigger("walk");
                currentState = myStates.walk;
                maxrange = 20;
                }
            }

            if (healthTemp != health) {

                // A hurt enemy stops the agent in place. Health at zero or below leads to die and
                // clears alive, after which distance is no longer refreshed.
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
                // Idle starts walking only between attackrange and maxrange, so an enemy already
                // inside attackrange stays idle.
                if (distance < maxrange && distance > attackrange) {
                    myAnimator.SetBool("walking", true);
                    myAnimator.SetTrigger("walk");
                    currentState = myStates.walk;
                }
                break;
            case myStates.walk:
                agent.SetDestination(myPlayer.transform.position);
                
                // Inside attackrange the agent is halted at its own position and the attack
                // begins; beyond maxrange it gives up and idles.
                if (distance < attackrange) {
                    agent.SetDestination(transform.position);
                    myAnimator.SetBool("attacking", true);
                    myAnimator.SetBool("walking", false);
                    myAnimator.SetTrigger("attack");
                    currentState = myStates.attack; //attack
                }
                if (distance > maxrange) {
                    agent.SetDestination(transform.position);
                    myAnimator.SetBool("walking", false);
                    myAnimator.SetTrigger("idle");
                    currentState = myStates.idle;
                }
                break;
            case myStates.attack:
                // Being in attack shrinks the leash to 10, so after an attack the enemy gives up
                // the chase sooner.
                maxrange = 10;
                
                // The extra unit acts as a margin. With attackrange 2, an attack begins under 2
                // units but ends only past 3, so small steps don't flip states.
                if (distance > attackrange+1) {
                    myAnimator.SetBool("attacking", false);
                    myAnimator.SetBool("walking", true);
                    myAnimator.SetTrigger("walk");
                    currentState = myStates.walk;
                }
                break;
            case myStates.hurt:
                healthTemp = health;
                // The first hurt lasts 1 second, as set in Start; each later one lasts 0.6 seconds
                // before walking resumes.
                hurttime -= Time.deltaTime;
                if (hurttime <= 0) {
                    currentState = myStates.walk;
                    hurttime = .6f;
                }
                break;
            case myStates.die:
                agent.SetDestination(transform.position);
                myAnimator.SetTrigger("dead");
                currentState = myStates.dead;
                break;
            case myStates.dead:
                Destroy(controller);
                Destroy(agent);
                break;
            default:
                break;
        }

        // for testing & non mouse guys
        if (Input.GetKeyDown(KeyCode.Y)) {
            myAnimator.SetTrigger("hurt");
        } if (Input.GetKeyDown(KeyCode.V)) {
            currentState = myStates.die;
        }

    }



    public void ExitAttack(string myString) {
        endAnim = true;
        print("Next Time!"+myString);
    }
    public void PlayAudio() {
        // Hit or miss is judged by the distance when this is called, not when the attack began; a
        // hit deals a fixed 10 and the sound plays either way.
        if (distance <= attackrange) {
            print("Got You!");
            DealDamage(10);
        } else {
            print("Missed!");
        }
        myAudioSource.Play();
    }

    public void DealDamage(int damage) {
        myPlayer.GetComponent<MainStatus>().health -= damage;
    }
}
