/*
 * Turns a MainStatus object into a breakable prop: once health reaches zero it spawns optional
 * debris and loot, then removes itself.
 */
using UnityEngine;

public class DestructableStuff : MainStatus {
	public GameObject gibbs;
	public GameObject loot;
	public AudioClip[] sounds;
	// Update is called once per frame
	void Update () {
		if (health <= 0) {
			if(gibbs){
				Instantiate (gibbs, transform.position, transform.rotation);
			}
			if(loot){
				Instantiate (loot, transform.position+new Vector3(0f,1f,0f), transform.rotation);
			}
			Destroy(gameObject);
		}
	}
}
