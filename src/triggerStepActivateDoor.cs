/*
 * When the player enters, calls Activate on targetToActivate's TriggerStarter, then destroys this
 * trigger if once is set.
 */
using UnityEngine;

public class triggerStepActivateDoor : MonoBehaviour {

	public GameObject targetToActivate;
	public bool once=true;
	
	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag =="Player")
		{
			TriggerStarter aScript = targetToActivate.GetComponent<TriggerStarter>();
			aScript.Activate();
			if (once==true){
				Destroy(gameObject);
				}
		}
	}
}
