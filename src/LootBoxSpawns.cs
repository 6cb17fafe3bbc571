/*
 * At zero health, spawns one random loot prefab a unit above, optional debris, then destroys
 * itself; loot must hold an entry.
 */
using UnityEngine;

public class LootBoxSpawns : MainStatus {
	public GameObject gibbs;
	public GameObject[] loot;

	void Update () {
		if (health <= 0) {
			int n = Random.Range (0, loot.Length);
			Instantiate (loot[n], transform.position+new Vector3(0f,1f,0f), transform.rotation);
			if(gibbs){
				Instantiate (gibbs, transform.position, transform.rotation);
			}
			Destroy(gameObject);
		}
	}
}
