/*
 * Despawns this transform back to the WalkerPile pool lifetime seconds after Start.
 */
using PathologicalGames;
using UnityEngine;

public class poolAutodestruct : MonoBehaviour {

	public float lifetime = 10f;

	void Start () {
		Invoke("GoHidden", lifetime);
	}

	void GoHidden()
	{
		PoolManager.Pools["WalkerPile"].Despawn(gameObject.transform);
	}
}
