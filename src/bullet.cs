/*
 * Pushes the bullet forward each physics step. On first contact it takes one health from an object
 * named turret, spawns spark if one is set, and destroys itself.
 */
using UnityEngine;
	
public class bullet : MonoBehaviour {
	public float speed=2;
	public GameObject spark;
	void FixedUpdate () {

		GetComponent<Rigidbody>().AddRelativeForce (0, 0, speed);
	}

	void OnCollisionEnter (Collision collision){

		if (collision.gameObject.name=="turret"){
			collision.gameObject.GetComponent<turret>().myHealth -=1;
		}
		if (spark){
			Instantiate(spark, transform.position, transform.rotation);
		}

		Destroy(gameObject);

	}

}
