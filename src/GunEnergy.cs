/*
 * Runs an energy gun with a cooldown. A Fire1 shot spawns bullet, clears ready and flashes the
 * lighter; Update then counts nowTime down and restores ready once it drops below zero, resetting
 * nowTime to waitTime and playing the charging sound. Fire2 spawns bullet2 at the player's front
 * with no cooldown. With useAmmo, each shot of either kind takes one unit of the shared ammo3
 * count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GunEnergy : MonoBehaviour {
	private LevelManager lvlManager;
	public GameObject bullet;
	public GameObject bullet2;
	public Transform bulletStart;
	public Transform PlayerFront;
	public GameObject muzzle;
	public GameObject lighter;
	public Text ammoGui;
	public float nowTime;
	public bool useAmmo=false;
	public AudioClip empty;
	public AudioClip charging;
	private AudioSource audio;
	public float kickback=-0.1f;
	public float waitTime = 2f;
	public bool ready = true;

	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "Battery: "+ManagerAmmoRedux.ammo3;
		}
	}
	
	// Use this for initialization
	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();

		audio = GetComponent<AudioSource>();
		muzzle.SetActive(true);
		// The first cooldown therefore lasts one second; later ones last waitTime because nowTime
		// is reset to it on each re-arm.
		nowTime = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		if(ammoGui){
			ammoGui.text = "Battery: "+ManagerAmmoRedux.ammo3;
		}

		if(!ready){
			nowTime -= Time.deltaTime;
			// The muzzle stays hidden for the whole cooldown and reappears only when ready
			// returns.
			muzzle.SetActive(false);
		}
		if(nowTime<0){
			ready = true;
			nowTime = waitTime;
			muzzle.SetActive(true);
			audio.PlayOneShot(charging);
		}
		if(Input.GetButtonDown("Fire1")&&ready){
			if(useAmmo){
				if(ManagerAmmoRedux.ammo3>=1){
					Instantiate(bullet, bulletStart.position, bulletStart.rotation);
					ready=false;
					ManagerAmmoRedux.ammo3--;
					StartCoroutine(LichtAn());
				} else {
					audio.PlayOneShot(empty);
				}
			} else {
				Instantiate(bullet, bulletStart.position, bulletStart.rotation);
				ready=false;
				StartCoroutine(LichtAn());
			}
		}
		if(Input.GetButtonDown("Fire2")){
			if(useAmmo){
				if(ManagerAmmoRedux.ammo3>=1){
					Instantiate(bullet2, PlayerFront.position, PlayerFront.rotation);
					ManagerAmmoRedux.ammo3--;
				}else{
					audio.PlayOneShot(empty);
				}
			} else {
				Instantiate(bullet2, PlayerFront.position, PlayerFront.rotation);
			}
		}
	}
	IEnumerator LichtAn()
	{
		lighter.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		lighter.SetActive(false);
	}
}
