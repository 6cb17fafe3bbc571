/*
 * A projectile that grows from a small fixed size to its spawn scale while moving forward. On any
 * collision it stops, plays a hit sound, spawns sparks one unit above and removes itself 3 seconds
 * later. Layer-10 targets take damage only once.
 */
using UnityEngine;

public class ProjectilePillar : MonoBehaviour {

  public Rigidbody rb;
  public AudioSource sou;

  public AudioClip souhit;
  public float speed = 3; //move speed
  public Vector3 sizeStart;
  public Vector3 sizeEnd;
  public float progress;
  public int damage = 3;
  public float lifetime = 8f;

  public bool once = true;

    public GameObject sparks;

    void Start()
    {
      rb = GetComponent<Rigidbody>();
      sou = GetComponent<AudioSource>();
      sizeStart = new Vector3(.1f,.3f,.1f);
      // The prefab's scale at spawn becomes the final size.
      sizeEnd = transform.localScale;
    }

    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);

            // Adds half of the elapsed time, so full size is reached after 2 seconds; Lerp clamps
            // any value beyond that.
            progress += Time.deltaTime/2;
            transform.localScale = Vector3.Lerp(sizeStart,sizeEnd, progress);

    Destroy(gameObject, lifetime);
    }

    void OnCollisionEnter(Collision other)
    {
        speed = 0;
        sou.PlayOneShot(souhit);
        rb.velocity = Vector3.zero;
        rb.isKinematic=true;
        Instantiate(sparks,transform.position +new Vector3(0,1,0),transform.rotation);

      if (other.gameObject.layer == 10  && once == true){
        // Cleared on the first hit, so later contacts during the 3-second delay deal no more
        // damage.
        once = false;
          other.gameObject.GetComponent<MainStatus>().health -= damage;

      }
        Destroy(gameObject,3);
    }

}
