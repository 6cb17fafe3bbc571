/*
 * Makes a rigidbody enemy hop toward the player while it is within range. The first sighting plays
 * seeYou and adds 2 to ManagerAudio.actionlevel. While in range, it keeps turning toward the
 * player and regularly starts a push and a spike jump. Leaving range plays lostYou once. Every
 * collision plays a random bounce clip.
 */
using UnityEngine;
using System.Collections;

public class enemyBouncyBall : MonoBehaviour
{
    //eigene Variabeln
    [Header("Set this all up")]
    public GameObject rotauge;

    public AudioClip seeYou;
    public AudioClip lostYou;
    public AudioClip bounce;
    public AudioClip spikes;
    public AudioClip[] audBounces;
    AudioSource speaker;

    private Transform target;
    private Rigidbody rb;

    Renderer myRedliteRender;

    [Header("Finetune Behaviour here")]
    public float jumpMe = 150f;
    public float jumpMeUp = 100f;
    public float jumpUp = 120f;
    public int damage = 10;
    public float speedRot = 200f;
    public float distan = 5f;
    public float range = 15f;
    private bool toggler;
    [Header("Do Not Change This")]
    public bool ready = true;
    public bool ready2 = true;
    public float timerMain = 2.1f;
    public bool once = true;
    
    //Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();

        speaker = GetComponent<AudioSource>();
        target = GameObject.FindGameObjectWithTag("Player").transform;
        if (rotauge)
        {
            myRedliteRender = rotauge.GetComponent<Renderer>();
            // The red light starts off because toggler defaults to false; JumpUp flips it on each
            // call.
            myRedliteRender.enabled = toggler;

        }
        
    }


    void Update()
    {
        if (target)
        {
            distan = Vector3.Distance(this.transform.position, target.position);
            if (distan < range)
            {   if (once)
                {
                    ManagerAudio.actionlevel += 2f;
                    speaker.PlayOneShot(seeYou);
                    once = false;
                }
                //einstimmung auf das ziel
                Quaternion lookOnLook = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, lookOnLook, Time.deltaTime * speedRot);
                // JumpMe clears ready at once, so both coroutines start together about every
                // timerMain seconds (2.1 by default) while in range.
                if (ready)
                {
                    StartCoroutine(JumpMe());
                    StartCoroutine(JumpUp());
                }
               

            }
            else
            {
                if (!once)
                {
                    speaker.PlayOneShot(lostYou);
                    once = true;
                }
                return;
             }
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        // The int Random.Range excludes the length; audBounces must not be empty.
        int rand = Random.Range(0, audBounces.Length);
        speaker.PlayOneShot(audBounces[rand]);

        // Damage needs both layer 10 and the Player tag, and it applies on every such collision.
        if(other.gameObject.layer == 10 && other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<MainStatus>().health -= damage;
        }
    }
    IEnumerator JumpMe()
    {
        // With the defaults, the push is 150 along the normalized direction to the player plus 100
        // straight up.
        rb.AddForce(Vector3.Normalize(target.position - transform.position) * jumpMe + Vector3.up * jumpMeUp);
        ready = false;
        yield return new WaitForSeconds(timerMain);
        ready = true;

    }
    IEnumerator JumpUp()
    {
        // Because toggler alternates, the light turns on and the spikes clip plays on every second
        // call.
        toggler = !toggler;
        if (rotauge)
        {
            myRedliteRender.enabled = toggler;
            if (toggler)
            {
                speaker.PlayOneShot(spikes);
            }
        }
            
            rb.AddRelativeForce(0, jumpUp, 0);
        ready2 = false;
        // The int Random.Range gives a whole number of seconds from 5 to 14.
        yield return new WaitForSeconds(Random.Range(5,15));
        ready2 = true;

    }
}
