/*
 * Sets the shared GameManager gas-damage flag to gas whenever a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class GasTrigger : MonoBehaviour {

	public bool gas=true;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player"){
			GameManager.gasdamage=gas;
		}
	}
}
