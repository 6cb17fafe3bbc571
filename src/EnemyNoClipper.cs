using UnityEngine;

/// <summary>
/// Only idle and run have behaviour; other states leave it still.
/// </summary>
public class EnemyNoClipper : MonoBehaviour
{
    public enum myStates {hurt, idle, run, attack, die, dead };
    public myStates currentState;

    public Transform target;
    public bool attackReady;
    public bool strafe;

    public AudioClip seeYou;
    public AudioClip bounce;
    public AudioClip hit;
    public AudioClip die;

    public GameObject hearth;
    public GameObject sparks;

    public int speedMove = 1;
    public int speedRot = 150;
    public float distan = 5f;
    public float range = 15f;
    public float attackCharge = 1f;
    public bool ready = true;

    public int damage = 10;

    void Start()
    {
        // Finds by exact name "player", not by tag.
        target = GameObject.Find("player").transform;//dafür musste ich einen Namen des Core-objekts angeben. 
        currentState = myStates.idle;// nicht mehr in der inspektor nötig. 
        hearth.SetActive(true);
        


    }

    // Update is called once per frame
    void Update()
    {
        
        if (target)
        {
            distan = Vector3.Distance(target.position, transform.position);
        }
        switch (currentState)
        {
            case myStates.idle:

                // distan stays 5 until a target is found, below 10, so it starts running at once.
                if (distan < 10)
                {
                    currentState = myStates.run;
                }

                break;
            case myStates.run: //geht direkt davon aus, dass alles in range ist.
                              //has to rotate a little bit slower
                Quaternion lookOnLook = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, lookOnLook, Time.deltaTime * speedRot);
                // Stops advancing at 1.2 units so it does not push into the player.
                if (distan > 1.2f) 
                {
                    
                    transform.Translate(Vector3.forward * Time.deltaTime * speedMove, Space.Self);
               }
                
                // Within 4 units it also circles the player at 16 degrees per second.
                if (distan < 4) // orbitation happens within this range
                {
                    transform.RotateAround(target.position, Vector3.up, Time.deltaTime * 16);
                }
                
                // Collider and core stay on until distance goes past 2.4; between 1.2 and 2.4 the
                // previous state holds.
                if (distan <= 1.2f)// doDMG within this range
                {
                    
                    transform.GetComponent<SphereCollider>().enabled = true;
                    hearth.SetActive(true);
                    // Counts down in seconds; next hit waits 0.5 to 1.6 s.
                    attackCharge -= Time.deltaTime;// Zeitbasierterschss
                    if (attackCharge < 0)
                    {
                        DoDamageToPlayer();
                        attackCharge = Random.Range(0.5f, 1.6f);// feuer frei

                    }
                    //do damage (instead of doing a raycast and doing damage on every shot i took the seldom colliding method that DMGs at random)
                    // at random means: if he fires the core 1on1 at you it is feuer frei after every shots, when orbitating you the dmg is lowered and increased randomly
                }
                else if (distan > 2.4f)
                {
                    // Leaving the range resets the first hit to a full second.
                    attackCharge = 1;
                    hearth.SetActive(false);//animation
                    transform.GetComponent<SphereCollider>().enabled = false;// aggro reset
                }

                break;
        }
    }
    void DoDamageToPlayer()
    {
        // Target needs MainStatus.
        target.gameObject.GetComponent<MainStatus>().health -= damage;
        if (sparks)
        {
            Instantiate(sparks, transform.position, Quaternion.identity);
        }
            
    }
}
