/*
 * Flies straight along its own forward axis without physics. It removes itself on its first
 * collision or after lifetime seconds. Objects on layer 10, other than one named "player", lose
 * damage health and get blood; anything else gets sparks and an optional decal.
 */
using UnityEngine;

public class ProjectileNoPlayerDmg2 : MonoBehaviour {
    public float speed = 4; //move speed
    public int damage = 1;
    public float lifetime = 5f;


    public GameObject sparks;
    public GameObject blood;
    public GameObject decal;


    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);
    // Each frame's call schedules a removal; the one from the first frame comes due earliest.
    Destroy(gameObject,lifetime);
    }

    void OnCollisionEnter(Collision other)
    {
      if (other.gameObject.layer == 10  && other.gameObject.name != "player" ){
          other.gameObject.GetComponent<MainStatus>().health -= damage;
          if (blood)
              Instantiate(blood,transform.position,transform.rotation);

      }else{
          if (sparks)
            Instantiate(sparks,transform.position,transform.rotation);

          if(decal){
            ContactPoint contact = other.contacts[0];
            // Turns the decal so its back faces out along the surface normal, leaving its forward
            // axis pointing into the surface.
            Quaternion rot = Quaternion.FromToRotation(Vector3.forward * -1f, contact.normal);
            Vector3 pos = contact.point;
          Instantiate(decal, pos, rot);
          }
      }


        Destroy(gameObject);
    }

}
