/*
 * Hops about on a timer with random pushes until it touches the player. It then clings to the
 * player for stickyTime seconds before spawning an optional object and removing itself. Update
 * starts a hop whenever the ready flag is set and the object is not attached, and the hop clears
 * that flag until its wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BouncerRotten : MonoBehaviour
{
  public Rigidbody rb;
    public float thrust = 2f;
    public float jumpUp =120f;

    public float power = 99f;
   public float minPower =-99f;
   public int debugcounter;
      public bool ready = true;
      public bool attached;
    public float stickyTime = 4f;

    public GameObject spawn;
    public AudioClip audStick;

    void Start()
    {
      rb = GetComponent<Rigidbody>();

    }

    void Update()
    {
        if (ready == true && attached == false)
        {
            StartCoroutine(JumpUp());

        }else  if (attached == true)

        {
          // This counts down only after attaching, so the default 4 seconds run from the moment of
          // contact.
          stickyTime -= Time.deltaTime;
          if (stickyTime < 0)
          {
              Die();
          }
        }
    }

    IEnumerator JumpUp()
    {
      // Random sideways and forward push, and jumpUp upward.
      rb.AddRelativeForce(Random.Range(minPower, power),jumpUp,Random.Range(minPower, power));
         // The flag is cleared before the yield, in the same frame as StartCoroutine, so Update
         // starts no second hop during the wait.
         ready = false;
        // The integer overload excludes the top value, so the wait is 2, 3 or 4 seconds.
        yield return new WaitForSeconds(Random.Range(2, 5));
         ready = true;
      debugcounter++;
    }

    /// <summary>
    /// Sticking stops physics and disables the collider, so no further contacts occur. Parenting
    /// makes the object follow the player.
    /// </summary>
    void OnCollisionEnter(Collision other){
      if (other.gameObject.tag == "Player"){
          attached =true;
          rb.velocity = Vector3.zero;
          rb.useGravity = false;
          rb.isKinematic=true;
          GetComponent<AudioSource>().PlayOneShot(audStick);
          GetComponent<Collider>().enabled = false;
          gameObject.transform.parent = other.transform;
      }
    }
    void Die()
    {
        if (spawn)
            Instantiate(spawn,transform.position,transform.rotation);

        Destroy(gameObject);
    }
}
