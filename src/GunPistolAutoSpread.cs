/*
 * Runs a pistol with two fire modes that share one ready gate. Fire1 spawns bulletField at the
 * player's front, and Fire2 starts a five-bullet burst from bulletStart. With useAmmo either mode
 * costs five units of the shared ammo count. Both start a 0.7 second recoil and muzzle flash that
 * restores ready.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GunPistolAutoSpread : MonoBehaviour {
	private LevelManager lvlManager;
	public Transform PlayerFront;
	public GameObject bullet;
	public GameObject bullet2;
	public GameObject bulletField;
	public Transform bulletStart;
	public Light licht;
	public GameObject muzzle;
	public AudioClip empty;
	public bool useAmmo=false;
	public Text ammoGui;
	


	//Gun Behaviour
	public Vector3 startPos;
	public Camera camera;
	public float myDistance;
	
	public float kickback = -0.2f;
	public float waitTime = 0.6f;
	public float spreadAngle=8;
	public int waveDist=4;
	
	//SIngle Shots Behaviour
	public bool ready = true;
	public bool moveGun = true;
	
	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "Ammo: "+ManagerAmmoRedux.ammo;
		}
		startPos= transform.localPosition;
		ready = true;
	}
	
	// Use this for initialization
	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		if(ammoGui){
			ammoGui.text = "Ammo: "+ManagerAmmoRedux.ammo;
		}
		if(Input.GetButtonDown("Fire1")&&ready){
			if(useAmmo){
				// Five rounds are needed per shot; with 4 left the gun only plays the empty sound.
				if(ManagerAmmoRedux.ammo>=5){
					FireGunMode1();
					ManagerAmmoRedux.ammo-=5;
				} else {
					GetComponent<AudioSource>().PlayOneShot(empty);
				}
			}else {
				FireGunMode1();
			}
		}
		if(Input.GetButtonDown("Fire2")&&ready){
			if(useAmmo){
				if(ManagerAmmoRedux.ammo>=5){
					FireGunMode2();
					ManagerAmmoRedux.ammo-=5;
				} else {
					GetComponent<AudioSource>().PlayOneShot(empty);
				}
			} else {
				FireGunMode2();
			}
		}
	}
	void FireGunMode1(){
		ready=false;
			Instantiate(bulletField, PlayerFront.position, PlayerFront.rotation);
		// Both modes lock the gun for the 0.7 seconds passed here.
		StartCoroutine(LichtAn(0.7f));
	}
	void FireGunMode2(){
		ready=false;
		StartCoroutine(ShootBurst());
		StartCoroutine(LichtAn(0.7f));
	}
	/// <summary>
	/// Five bullets go out over 0.45 seconds, inside the 0.7 second lock, so bursts never overlap.
	/// </summary>
	IEnumerator ShootBurst () {
		
		Instantiate (bullet, bulletStart.position, bulletStart.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (bullet, bulletStart.position, bulletStart.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (bullet, bulletStart.position, bulletStart.rotation);
		yield return new WaitForSeconds(0.15f);
		Instantiate (bullet, bulletStart.position, bulletStart.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (bullet, bulletStart.position, bulletStart.rotation);
	}
	
		IEnumerator LichtAn(float dauer)
	{
		muzzle.SetActive (true);
		transform.localPosition += new Vector3(0,0, kickback);
		yield return new WaitForSeconds (dauer);
		muzzle.SetActive(false);
		transform.localPosition -= new Vector3(0,0, kickback);
		// This is the only place ready comes back, after the recoil offset is undone.
		ready = true;
	}
	void OnDisable () {
		muzzle.SetActive(false);
		// Coroutines stop when the object is disabled, so this clears any recoil left mid-shot.
		transform.localPosition = startPos;
	}
}
