/*
 * Fires one bullet per left click or Left Control press while the parent ManagerGuns holds at
 * least one in ammoBullets, and shows that count in ammoGui every frame. LichtAn then shows the
 * light and muzzle and kicks the gun back for 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunPistol : MonoBehaviour
{
	public GameObject bullet;
	public Transform firehole;
	public Light licht;
	public GameObject muzzle;
	public AudioClip empty;
	public float kickback = -0.2f;
	public Text ammoGui;
	private ManagerGuns managerAmmo;
	
	void Start()
	{
		managerAmmo = GetComponentInParent<ManagerGuns>();
	}
	
	void Update()
	{
		if (ammoGui) {
			ammoGui.text = "Ammo: " + managerAmmo.ammoBullets;
		}
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.LeftControl))
		{
			if (managerAmmo.ammoBullets >= 1)
			{
				var forward = Camera.main.transform.TransformDirection (Vector3.forward);
				RaycastHit hit; 
				// The ray reaches 200 units; if it hits nothing, the bullet aims at the point 200
				// units ahead.
				if (!Physics.Raycast (Camera.main.transform.position, forward, out hit, 200)) hit.point = Camera.main.transform.position + forward * 200;
				// Aiming from firehole toward the camera's hit point makes the offset barrel
				// converge on the spot at screen center.
				Instantiate(bullet, firehole.position, Quaternion.LookRotation(hit.point-firehole.position));
				managerAmmo.ammoBullets -= 1;
				StartCoroutine (LichtAn());
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot (empty);
			}
		}
	}
	
	IEnumerator LichtAn()
	{
		licht.enabled = true;
		muzzle.GetComponent<Renderer>().enabled = true;
		// The kick and the reset both set absolute local positions, so the gun should rest at its
		// parent's origin.
		transform.localPosition = new Vector3(0,0,kickback);
		yield return new WaitForSeconds(.1f);
		licht.enabled = false;
		muzzle.GetComponent<Renderer>().enabled = false;
		transform.localPosition = new Vector3(0,0,0);
	}
}
