/*
 * Flies forward along its own facing at speed and damages the MainStatus of layer 10 objects it
 * hits. Lifetime bounds how long it lasts.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public float speed = 4;
	public int damage = 1;
	public float lifetime = 5;
	public GameObject sparks;
	public GameObject blood;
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
		if (sticky)
		{
			// A sticky projectile stops on any contact but is destroyed early only on a layer 10
			// hit; otherwise it stays lodged.
			hit = true;
			if (other.gameObject.layer == 10)
			{
				other.gameObject.GetComponent<MainStatus>().health -= damage;
				if (sparks)
				{
					Instantiate(sparks, transform.position, transform.rotation);
				}
				Destroy (gameObject);
			}
		}
		else
		{
			if (other.gameObject.layer == 10)
			{
				other.gameObject.GetComponent<MainStatus>().health -= damage;
				Instantiate(blood, transform.position, transform.rotation);
			}
			else
			{
				Instantiate(sparks, transform.position, transform.rotation);
			}
			Destroy (gameObject);
		}
	}
	
}
