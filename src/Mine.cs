/*
 * Any collider entering the trigger arms the mine, lights redlite, beeps and restarts a timeWait
 * countdown. Any collider leaving disarms it. If the countdown passes zero while armed, BlowUp
 * spawns explosion and removes the mine.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{
	private float timer;
	public float timeWait = 0.8F;
	private bool activated=false;
	public GameObject redlite;
	public GameObject explosion;
	public AudioClip minebeep;
	public AudioClip minesleep;
	
	void OnTriggerEnter (Collider other)
	{
		if (redlite)
		{
			redlite.GetComponent<Renderer>().enabled = true;
		}
		GetComponent<AudioSource>().PlayOneShot (minebeep);
		timer = timeWait;
		activated = true;
	}
	
	void OnTriggerExit ()
	{
		if (redlite)
		{
			redlite.GetComponent<Renderer>().enabled = false;
		}
		GetComponent<AudioSource>().PlayOneShot (minesleep);
		activated = false;
		timer = timeWait;
	}
	
	void Update ()
	{
		if (activated)
		{
			timer -= Time.deltaTime;
			if (timer < 0)
			{
				BlowUp();
			}
		}
	}
	
	void BlowUp ()
	{
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
