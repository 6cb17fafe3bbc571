/*
 * A straight-flying projectile that can play a random clip when spawned. Hitting a layer-10 object
 * not tagged Player deals power damage and spawns blood; hitting anything else not tagged Player
 * spawns sparks. Both cases remove the projectile.
 */
using UnityEngine;

public class ProjectileRedux : MonoBehaviour {
    public float speed = 4; //move speed
    public float lifetime = 5f;
    public float power = 3;
    public bool multiSounds;
    private AudioSource audioPlayer;
    public AudioClip[] audSteps;


    public GameObject sparks;
    public GameObject blood;

    void Start()
    {
      if(multiSounds){
          audioPlayer = GetComponent<AudioSource>();
          // audSteps must not be empty when multiSounds is set.
          audioPlayer.clip = audSteps[Random.Range(0, audSteps.Length)];
          audioPlayer.Play();
      }

    }


    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);
    Destroy(gameObject,lifetime);
    }

    void OnCollisionEnter(Collision other)
    {
      // Hitting the player does nothing, so the projectile keeps flying until its lifetime ends.
      if (other.gameObject.layer == 10 && other.gameObject.tag != "Player"){
          other.gameObject.GetComponent<MainStatus>().health -= power;
            Instantiate(blood,transform.position,transform.rotation);
            Destroy(gameObject);
        }else
        if (other.gameObject.tag != "Player"){
          Instantiate(sparks,transform.position,transform.rotation);
          Destroy(gameObject);
        }
    }
}
