/*
 * Spawns the bees prefab one unit above any collider named "player" that enters this trigger, and
 * parents it to the player so the swarm follows.
 */
using UnityEngine;

public class Beehive : MonoBehaviour
{
	public GameObject bees;
	public Transform victim;
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "player")
		{
			GameObject myBees;
			myBees = Instantiate(bees, other.gameObject.transform.position + new Vector3(0, 1, 0), Quaternion.identity);
			victim = other.gameObject.transform;
			myBees.transform.parent = victim;
		}
	}
}
