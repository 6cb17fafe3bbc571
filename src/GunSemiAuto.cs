/*
 * Fires a five-bullet burst on a left click, taking ammoConsume from the parent ManagerGuns'
 * ammoBullets. The ready flag blocks new clicks from the start of a burst until its cooldown ends.
 * The aim is taken once per click and reused for every bullet of the burst.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunSemiAuto : MonoBehaviour
{
	public GameObject bullet;
	public Transform firehole;
	public Light licht;
	public GameObject muzzle;
	public AudioClip empty;
	public bool ready = true;
	public Quaternion aiming;
	public int ammoConsume = 5;
	public float kickback = -0.1f;
	public Text ammoGui;
	private ManagerGuns managerAmmo;
	
	void Start()
	{
		managerAmmo = GetComponentInParent<ManagerGuns>();
		ready = true;
	}
	
	void Update()
	{
		if (ammoGui) {
			ammoGui.text = "Ammo: " + managerAmmo.ammoBullets;
		}
		// Clicks while ready is false are ignored, without the empty sound.
		if (Input.GetMouseButtonDown(0) && ready)
		{
			var forward = Camera.main.transform.TransformDirection (Vector3.forward);
			RaycastHit hit; 
			if (!Physics.Raycast (Camera.main.transform.position, forward, out hit, 200)) hit.point = Camera.main.transform.position + forward * 200;
			// Fixing the aim at the click keeps all five shots on one line even if the camera
			// turns during the burst.
			aiming = Quaternion.LookRotation(hit.point-firehole.position);
			if (managerAmmo.ammoBullets >= ammoConsume)
			{
				StartCoroutine ( ShootBurst() );
				ready = false;
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot (empty);
			}
		}
	}
	
	/// <summary>
	/// Bullets leave at 0, 0.1, 0.2, 0.35 and 0.45 seconds. Ammo is taken only after the last one,
	/// and ready returns 1 second later, about 1.45 seconds after the click.
	/// </summary>
	IEnumerator ShootBurst()
	{
		licht.enabled = true;
		muzzle.GetComponent<Renderer>().enabled = true;
		transform.localPosition = new Vector3(0,0,kickback);
		Instantiate(bullet, firehole.position, aiming);
		yield return new WaitForSeconds(.1f);
		Instantiate(bullet, firehole.position, aiming);
		yield return new WaitForSeconds(.1f);
		Instantiate(bullet, firehole.position, aiming);
		yield return new WaitForSeconds(.15f);
		Instantiate(bullet, firehole.position, aiming);
		yield return new WaitForSeconds(.1f);
		Instantiate(bullet, firehole.position, aiming);
		managerAmmo.ammoBullets -= ammoConsume;
		licht.enabled = false;
		muzzle.GetComponent<Renderer>().enabled = false;
		transform.localPosition = new Vector3(0,0,0);
		yield return new WaitForSeconds(1);
		ready = true;
	}
}
