/*
 * Spawns objekt at droppos on every left mouse click, using this object's rotation.
 */
using UnityEngine;

public class GunDropStuff : MonoBehaviour {

	public GameObject objekt;
	public Transform droppos;
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) {
		Instantiate (objekt, droppos.position, transform.rotation);
	}
	}
}
