/*
 * An explosion that, right after it starts, damages only player-tagged objects on layer 10 within
 * 5.5 units. It also pushes every nearby Rigidbody, spawns an optional wave and removes itself
 * after 2 seconds.
 */
using UnityEngine;


public class ForceExpPlayerOnly : MonoBehaviour {

	public GameObject forceWave;

	void Start () {
	
		Invoke ("Detonate", 0f);

		Destroy(this.gameObject, 2f);

	}

	void Detonate()
	{
		Collider[] colliders = Physics.OverlapSphere (transform.position, 5.5f);

		foreach (Collider hit in colliders) 
		{
		
			if (hit.gameObject.layer == 10 && hit.gameObject.tag == "Player")
			{
			float dist = Vector3.Distance(transform.position, hit.gameObject.transform.position);
			// Damage falls by 10 per unit of distance, e.g. 3 units away gives 70.
			int damage = Mathf.RoundToInt(100f - (dist*10f));
			hit.gameObject.GetComponent<MainStatus>().health -= damage;
			}
			
			if (!hit.GetComponent<Rigidbody>())
				continue;

			hit.GetComponent<Rigidbody>().AddExplosionForce(10f, transform.position , 10f, 0f, ForceMode.Impulse);
		}

		if (forceWave)
		{
			Instantiate(forceWave, transform.position , Quaternion.identity);
		}
	}
}
