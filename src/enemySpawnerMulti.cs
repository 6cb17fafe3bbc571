/*
 * While activated, spawns toSpawn at this transform every timeDelay seconds and stops after
 * maxAtAll spawns. In wave mode, every timeDelayWave seconds it resets the count and reactivates,
 * up to maxWaves waves. The K key restarts a batch.
 */
using UnityEngine;

public class EnemySpawnerMulti : MonoBehaviour {

public bool activated;
public GameObject toSpawn;
public float timecurrent;
public float timecurrentWave;
public float timeDelay = 0.5f;
public float timeDelayWave = 3f;
public int maxAtAll = 6;
public int maxWaves = 3;
public int counter;
public bool inWaves;
public int currentWave;

public AudioClip click;
AudioSource audio;

	void Start () {
		
		counter = 0;
		currentWave = 0;
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (activated)
		{
			if (counter < maxAtAll) 
			{
				// With timecurrent at 0 the first spawn is immediate, so 6 enemies spaced 0.5 s
				// apart take about 2.5 s.
				if (timecurrent > 0)
				{
					timecurrent -= Time.deltaTime;
				}
				else
				{
					Instantiate(toSpawn, transform.position, transform.rotation);
					timecurrent = timeDelay;
					audio.PlayOneShot(click);
					counter += 1;
				}
			}
			
			else
			{
				activated = false;
			}
		}
		
		if (inWaves)
		{
			if (currentWave < maxWaves)
			{
				if (timecurrentWave > 0 )
				{
					timecurrentWave -= Time.deltaTime;
				}
				else
				{
					activated = true;
					counter = 0;
					timecurrentWave = timeDelayWave;
					currentWave += 1;
				}
			}
			else
			{
				inWaves = false;
			}
		}

		if (Input.GetKeyDown(KeyCode.K))
		{
			counter = 0;
			activated = true;
		}
	
	}
}
