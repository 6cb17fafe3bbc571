/*
 * An explosion that, right after it starts, damages every layer 10 object within 5.5 units through
 * MainStatus. It also pushes each nearby Rigidbody, spawns an optional wave and removes itself
 * after 2 seconds.
 */
using UnityEngine;


public class ForceExplosion : MonoBehaviour {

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
		
			if (hit.gameObject.layer == 10)
			{
			float dist = Vector3.Distance(transform.position, hit.gameObject.transform.position);
			// At 3 units the damage is 70, and at the 5.5 edge it is 45.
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
