/*
 * Enemy bullet: flies forward at speed and subtracts damage from the MainStatus of layer 10
 * objects it hits. Non-sticky bullets leave blood or sparks.
 */
using UnityEngine;

public class ProjectileEnemy : MonoBehaviour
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
		// The repeated call schedules destruction again each frame; the first schedule, lifetime
		// seconds after the first frame, ends it.
		Destroy (gameObject, lifetime);
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (sticky)
		{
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
