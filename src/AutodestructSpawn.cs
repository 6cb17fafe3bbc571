/*
 * Counts lifeTime down each frame; once it is below zero, spawns the spawn prefab here, unrotated,
 * and destroys its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutodestructSpawn : MonoBehaviour
{
	public GameObject spawn;
    public float lifeTime = 2.0f;

	// Update is called once per frame
	void Update()
	{
        lifeTime -= Time.deltaTime;
		if ((lifeTime < 0))
		{
            Instantiate(spawn, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
		}
	}
}
