/*
 * Shotgun-style gun: a left click spends ammoConsume shells from the parent ManagerGuns and fires
 * two pellets. The ready flag holds it in cooldown until LichtAn finishes. ammoGui shows the shell
 * count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunSpread : MonoBehaviour
{
	public GameObject bullet;
	public Transform firehole;
	public Light licht;
	public GameObject muzzle;
	public AudioClip empty;
	public Text ammoGui;
	private ManagerGuns managerAmmo;
	public Transform pos1;
	public Transform pos2;
	public float spreadAngle = 8;
	public int ammoConsume = 2;
	public bool ready = true;
	public float kickback = -0.2f;
	public float coolOff = 0.6f;
	
	void Start()
	{
		managerAmmo = GetComponentInParent<ManagerGuns>();
		ready = true;
	}
	
	void Update()
	{
		if (ammoGui) {
			ammoGui.text = "Ammo: " + managerAmmo.ammoshells;
		}
		if (Input.GetMouseButtonDown(0)) 
		{ 
			// The ammo check comes before ready, so a click without enough shells plays the empty
			// sound even during cooldown.
			if (managerAmmo.ammoshells >= ammoConsume)
			{
				if (ready)
				{
					ready=false;
					// The two pellets are yawed by minus and plus spreadAngle degrees from the firehole.
					Instantiate(bullet, firehole.position,firehole.rotation* Quaternion.Euler(0, -spreadAngle, 0));
					Instantiate(bullet, firehole.position,firehole.rotation* Quaternion.Euler(0, spreadAngle, 0));
					managerAmmo.ammoshells -= ammoConsume;
					if (ammoGui) {
						ammoGui.text = "Ammo: " + managerAmmo.ammoshells;
					}
					StartCoroutine (LichtAn());
				}
				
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
		transform.localPosition = new Vector3(0,0,kickback);
		yield return new WaitForSeconds(.1f);
		licht.enabled = false;
		muzzle.GetComponent<Renderer>().enabled = false;
		// With the defaults, ready returns 0.7 seconds after the shot (0.1 flash plus 0.6
		// coolOff). The kickback is held until then.
		yield return new WaitForSeconds(coolOff);
		transform.localPosition = new Vector3(0,0,0);
		ready = true;
	}
}
