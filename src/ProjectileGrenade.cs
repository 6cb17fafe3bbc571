/*
 * A thrown grenade that is pushed forward once at start and sticks to anything on layer 10. It
 * explodes into the gibbs object either by timer or when Fire2 is pressed.
 */
using UnityEngine;

public class ProjectileGrenade : MonoBehaviour
{
  private Rigidbody rb;
    public float thrust = 2f;

    public bool manually = true;
    public bool autodestruct;
    public float lifeTime = 4f;
    public float randomtime = 2f;
    public GameObject gibbs;
    public AudioClip audStick;


    void Start()
    {
      rb = GetComponent<Rigidbody>();

        rb.AddRelativeForce(Vector3.forward * thrust);
        // With the defaults, the fuse falls anywhere between 2 and 6 seconds.
        lifeTime = lifeTime + Random.Range(-randomtime,randomtime);
    }

    void Update()
    {
        if(autodestruct){
          lifeTime -= Time.deltaTime;
          if (lifeTime < 0 ){
            BlowUp();
          }
        }
        // Every grenade with manually set reacts to the same press, so one press detonates them
        // all.
        if(Input.GetButtonDown("Fire2")&& manually){
          BlowUp();
        }
    }

    void OnCollisionEnter(Collision other){
      if (other.gameObject.layer == 10 ){
        // Sticking resets the fuse to 2 seconds, but the fuse only counts down when autodestruct
        // is set.
        lifeTime = 2;
        rb.velocity = Vector3.zero;
        rb.useGravity = false;
        rb.isKinematic=true;
        GetComponent<AudioSource>().PlayOneShot(audStick);
        gameObject.transform.parent = other.transform;

      }
    }

      void BlowUp()
      {
        Instantiate(gibbs,transform.position,Quaternion.identity);
        Destroy(gameObject);
      }
}
