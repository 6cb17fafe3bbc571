/*
 * Subtracts damage from the MainStatus of an object named exactly "player" that enters its
 * trigger, then destroys itself.
 */
using UnityEngine;

public class OnTouchDamage : MonoBehaviour
{
	public int damage = 1;
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "player")
		{
			other.gameObject.GetComponent<MainStatus>().health -= damage;
			print ("i got you now");
			Destroy (gameObject);
		}
	}
}
