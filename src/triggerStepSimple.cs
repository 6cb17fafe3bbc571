/*
 * Shows target when anything enters the trigger, then destroys this trigger if once is set.
 */
using UnityEngine;

public class triggerStepSimple : MonoBehaviour {

	public GameObject target;
	public bool once=true;

	void OnTriggerEnter(Collider other){

			if (target){
		 	target.SetActive(true);
			}

            if (once==true){
			Destroy(gameObject);	
			}
		
	}
}
