/*
 * Ammo box triggered by an object tagged Player. It adds bullets, energy and shells to the
 * ManagerGuns on the object named Gunholder, each capped by this box's own max fields. A type is
 * filled only while below its cap, and a box with every type full stays. Start counts the box in
 * GameManager.addpickups.
 */
using UnityEngine;

public class PickupAmmo : MonoBehaviour
{
	public int boxammobullets;
	public int boxammoEnergy;
	public int boxammoshells;
	public GameObject spawn;
	public GameObject gunholder;
	
	int myammobullets;
	int myammoEnergy;
	int myammoshells;
	public int maxAmmoBullets = 100;
	public int maxAmmoEnergy = 100;
	public int maxAmmoShells = 100;
	
	void Start()
	{
		gunholder = GameObject.Find ("Gunholder");
		GameManager.addpickups += 1;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag =="Player")
		{
			// found is read once, so a multi-type box raises pickups by one, while score gains one
			// per type filled.
			int found = GameManager.pickups;
			if (boxammobullets > 0)
			{
				myammobullets = gunholder.GetComponent<ManagerGuns>().ammoBullets;
				if (myammobullets < maxAmmoBullets) 
				{
					// Example: 90 bullets, a box of 30 and a cap of 100 give 120, which is cut to
					// 100.
					myammobullets += boxammobullets;
					if (myammobullets > maxAmmoBullets) 
					{
						myammobullets = maxAmmoBullets;
					}
					gunholder.GetComponent<ManagerGuns>().ammoBullets = myammobullets;
					
					if (spawn)
					{
						Instantiate(spawn, transform.position, Quaternion.identity);
					}
					GameManager.pickups = found + 1;
					GameManager.score += 1;
					Destroy (gameObject);
				}
			}
			if (boxammoEnergy > 0)
			{
				myammoEnergy = gunholder.GetComponent<ManagerGuns>().ammoEnergy;
				if (myammoEnergy < maxAmmoEnergy) 
				{
					myammoEnergy += boxammoEnergy;
					if (myammoEnergy > maxAmmoEnergy) 
					{
						myammoEnergy = maxAmmoEnergy;
					}
					gunholder.GetComponent<ManagerGuns>().ammoEnergy = myammoEnergy;
					
					if (spawn)
					{
						Instantiate(spawn, transform.position, Quaternion.identity);
					}
					GameManager.pickups = found + 1;
					GameManager.score += 1;
					// Destroy is deferred to the end of the frame, so a box holding several types
					// can still fill the later types; the box still counts as one pickup.
					Destroy (gameObject);
				}
			}
			if (boxammoshells > 0)
			{
				myammoshells = gunholder.GetComponent<ManagerGuns>().ammoshells;
				if (myammoshells < maxAmmoShells) 
				{
					myammoshells += boxammoshells;
					if (myammoshells > maxAmmoShells) 
					{
						myammoshells = maxAmmoShells;
					}
					gunholder.GetComponent<ManagerGuns>().ammoshells = myammoshells;
					
					if (spawn)
					{
						Instantiate(spawn, transform.position, Quaternion.identity);
					}
					GameManager.pickups = found + 1;
					GameManager.score += 1;
					Destroy (gameObject);
				}
			}
		}
	}
}
