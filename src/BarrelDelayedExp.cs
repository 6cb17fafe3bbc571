/*
 * An object that starts burning below half health and then loses 4 health a second. At zero it
 * explodes after a delay into gib prefabs. Barrels add to GameManager's count on start and report
 * to the level's game controller when they explode.
 */
using UnityEngine;

public class BarrelDelayedExp : MainStatus {

	public bool onfire;
	public GameObject burning;
	public GameObject gibbs;
	public GameObject gibbs2;
	public float halfHealth = 6f;
	public float delay = 1f;
	public bool once = true;
	public bool isBarrel;

	// Use this for initialization
	void Start () {
		
		// Replaces the inspector value so that fire starts at half the starting health, e.g. 100
		// gives 50.
		halfHealth = health/2f;
		if (isBarrel) GameManager.barrels++;
	}
	
	// Update is called once per frame
	void Update () {

		if (health < halfHealth)
		{
			if (!onfire)
			{
				if (burning)
				{
					burning.GetComponent<ParticleSystem>().enableEmission = true;
				}

				GetComponent<AudioSource>().enabled = true;
				onfire = true;
				
			}
		}

		if (health <= 0)
		{
			if (once)
			{
				// once stops the explosion from being scheduled again on each frame that health
				// stays at or below zero.
				Invoke("DelayExp", delay);
				once = false;
			}
		}

		if (onfire)
		{
			health -= Time.deltaTime * 4;
		}
	}

	void DelayExp()
	{
		Instantiate(gibbs, transform.position , Quaternion.identity);
		if (gibbs2)
		{
			Instantiate(gibbs2, transform.position , Quaternion.identity);
		}

		if (isBarrel)
		{
			LevelManager.instance.gc.BarrelShot();
		}

		Destroy(this.gameObject);
	}
}
