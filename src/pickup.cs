/*
 * Clicking the object logs its WeaponId and adds it through WeaponManager.
 */
using UnityEngine;

public class Pickup : MonoBehaviour {

	public int WeaponId;

	void OnMouseDown()
	{
		Debug.Log("Pickup - add id: " + WeaponId);
		WeaponManager.Instance.AddWeapon(WeaponId);
	}
}
