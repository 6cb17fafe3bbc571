/*
 * Destroys itself when clicked or when a collider named latte enters its trigger.
 */
using UnityEngine;

public class receiver : MonoBehaviour {
void OnMouseDown()
	{
		Destroy (gameObject);
	}

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.name == "latte") 
	   		{
		    	Destroy (gameObject);
			}
	}

}
