/*
 * Spawns the spawn prefab at start's pose once on Start and again each time more than delay
 * seconds have passed since the last spawn.
 */
using UnityEngine;

public class TrapAutoShooter : MonoBehaviour
{
	public GameObject spawn;
	public Transform start;
	public float delay = 1.0F;
	private float lastTime = 0.0F;
	
	void Start()
	{
		Instantiate(spawn, start.position, start.rotation);
	}
	
	void Update()
	{
		if (Time.time - lastTime > delay)
		{
			lastTime = Time.time;
			Instantiate(spawn, start.position, start.rotation);
		}
	}
}
