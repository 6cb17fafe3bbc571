/*
 * A pooled destructible whose parent is despawned to WalkerPile either at zero health, with
 * optional gibs spawned first, or when its 30-second lifetime runs out.
 */
using UnityEngine;

public class poolDestructible : MainStatus {
	
	public GameObject gibbs;
	public float lifetime = 30f;

	void OnEnable () {

		// Reset on every enable so that a reused pooled object starts fresh.
		health = 10f;
		lifetime = 30f;

	}


	void Update () {
		
		if (health <= 0)
		{
							
				if (gibbs)
				{
					Instantiate(gibbs, transform.position, transform.rotation);
				}
		
				PathologicalGames.PoolManager.Pools["WalkerPile"].Despawn(gameObject.transform.parent);				
		}
		else
		{
			lifetime -= Time.deltaTime;
			if (lifetime < 0)
			{
			PathologicalGames.PoolManager.Pools["WalkerPile"].Despawn(gameObject.transform.parent);
			}
		}


	}
}
