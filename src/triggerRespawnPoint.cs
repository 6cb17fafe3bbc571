/*
 * When the player enters, copies RespawnPoint's position and rotation into the player's
 * PlayerLooseHead start pose, then destroys this trigger so it works only once.
 */
using UnityEngine;

public class triggerRespawnPoint : MonoBehaviour {

	public Transform RespawnPoint;
	
	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag =="Player")
		{
			PlayerLooseHead aScript = other.gameObject.GetComponent<PlayerLooseHead>();
			aScript.StartPos=RespawnPoint.position;
			aScript.StartRot=RespawnPoint.rotation;
			Destroy(gameObject);
		}
		
	}
}
