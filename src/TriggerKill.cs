/*
 * Destroys anything that enters its trigger; with once set, it destroys itself as well.
 */
using UnityEngine;

public class TriggerKill : MonoBehaviour
{
	public bool once = true;

	void OnTriggerEnter(Collider other)
	{
		Destroy(other.gameObject);
		if (once)
		{
			Destroy(gameObject);
		}
	}

}//class
