/*
 * Hides target on wake and shows it when anything enters the trigger, then destroys this trigger
 * if once is set.
 */
using UnityEngine;

public class triggerSpawnEnemies : MonoBehaviour {

	public GameObject target;
	public bool once=true;
	
	// Use this for initialization
	void Awake () {
		if (target){
			target.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (target){
			target.SetActive(true);
		}

		if (once==true){
			Destroy(gameObject);	
		}
	}
}
