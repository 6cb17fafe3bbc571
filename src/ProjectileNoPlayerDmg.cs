/*
 * Flies forward and damages layer 10 objects other than one named "player". Any other contact, the
 * player included, leaves sparks and an optional decal. The bullet is destroyed on its first
 * collision.
 */
using UnityEngine;

public class ProjectileNoPlayerDmg : MonoBehaviour

{
	public float speed = 4;
	public int damage = 1;
	public float lifetime = 5;
	public GameObject sparks;
	public GameObject blood; 
	public GameObject decal;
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
		if (other.gameObject.layer == 10 && other.gameObject.name  !="player")
		{
			other.gameObject.GetComponent<MainStatus>().health -= damage;
			Instantiate(blood, transform.position, transform.rotation);
		}
		else
		{
			Instantiate(sparks, transform.position, transform.rotation);
			if (decal)
			{
				ContactPoint contact = other.contacts[0];
				// The decal's local -Z is turned to match the first contact's surface normal.
				Quaternion rotation = Quaternion.FromToRotation(Vector3.forward * -1, contact.normal);
				Vector3 pos = contact.point;
				Instantiate(decal, pos, rotation);
			}
		}
		Destroy (gameObject);
	}
}
