/*
 * Flies forward at speed and is destroyed on its first layer 10 target after damaging it. It
 * bounces off anything else by mirroring its direction about the contact normal.
 */
using UnityEngine;

public class Projectile_reflect : MonoBehaviour
{
	public float speed = 4;
	public int damage = 1;
	public float lifetime = 5;
	public GameObject sparks;
	public bool sticky;
	public bool hit = false;
	
	void Update ()
	{
		if (!hit)
		{
			transform.Translate (Vector3.forward * Time.deltaTime * speed, Space.Self);
		}
		Destroy (gameObject, lifetime);
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.layer == 10)
		{
			other.gameObject.GetComponent<MainStatus>().health -= damage;
			if (sparks)
			{
				Instantiate(sparks, transform.position, transform.rotation);
			}
			Destroy (gameObject);
		}
		else
		{
			Vector3 normal = other.contacts[0].normal;
			// Example: heading (0,0,1) into a wall with normal (0,0,-1) reflects straight back to
			// (0,0,-1).
			transform.rotation = Quaternion.LookRotation(Vector3.Reflect(transform.forward, normal));
		}
	}
}
