/*
 * Pushes itself forward with a constant relative force each physics step. On hitting an object
 * named player, it lowers that object's health component by damage and destroys itself. It also
 * expires after lifetime seconds.
 */
using UnityEngine;

public class missile : playerHealth {

	public GameObject explosion;
	public int damage = 1;
	public float speed = 2;
	public float lifetime = 30;

	
	//**********************
	// Update is called once per frame
	void Update () {
		
		Destroy(this.gameObject, lifetime);

	}
	

	
	//**********************

	void FixedUpdate () {

		GetComponent<Rigidbody>().AddRelativeForce(0,0,speed);
	}
	
	//**********************
	void OnCollisionEnter(Collision collision) {

		if (collision.gameObject.name == "player") 
	   		{
			collision.gameObject.GetComponent<health>().myHealth = collision.gameObject.GetComponent<health>().myHealth - damage;
			Destroy(this.gameObject);
			}
	}

	
}
