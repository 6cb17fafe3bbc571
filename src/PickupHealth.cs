using UnityEngine;

public class PickupHealth : MonoBehaviour
{
	public GameObject spawn;
	public GameObject gunholder;
	public int getHealth = 20;
	
	/// <summary>
	/// The pickup is destroyed on any collision; only objects on layer 10 gain health.
	/// </summary>
	void OnCollisionEnter (Collision other)
	{
		//get Health if other object has health
		if (other.gameObject.layer == 10)
		{
			other.gameObject.GetComponent<MainStatus>().health += getHealth;
		}
		//spawn prefab
		if (spawn)
		{
			Instantiate(spawn, transform.position, Quaternion.identity);
		}
		//destroy pickup object
		Destroy (gameObject);
	}
}
