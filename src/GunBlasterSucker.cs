/*
 * Drives an unlimited-ammo charge gun with a secondary suck action. Holding Fire1 raises charge
 * toward chargeMax; releasing fires a bullet whose power and scale follow charge, then resets
 * charge and plays a recoil flash. Fire2, gated by ready, raycasts forward, drains a close layer
 * 10 target into the player's health, spawns the sucker effect and locks itself for 0.6 seconds.
 * Input is ignored while the level manager reports a pause.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GunBlasterSucker : MonoBehaviour {
	
	private LevelManager lvlManager;
	public Camera camera;

	public GameObject Player;
	public float myDistance;
	public GameObject pointer;

	public Transform bulletStart;
	public GameObject bullet;
	public GameObject sucker;
	public GameObject muzzle; //Light, MuzzleFlame, ...

	public int chargeSpeed=8;					//How fast the bullet gets charged
	public float chargeStart = 5f;				//What is the damage and scale of the starting bullet?
	public float charge = 5f;					//is changed in script during reload
	public float chargeMax = 30f;				//max damage and scale of the shot bullet
	public Texture2D myCursor;

	public Transform gunModel;
 
	public bool moveGun = true;
	public float kickback = -0.1f;				//just for recoil animation
	public float waitTime = 0.1f;				//how long the shoot flash effect is displayed, in seconds
	public bool ready = true;
	public Vector3 startPos;

	public Text ammoGui;
	public AudioClip empty;
	public AudioClip charging;
	public AudioClip sucksuck;
	private AudioSource audio;

	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "Ammo Forever !";
		}
		muzzle.SetActive(false);
		// Captured on each enable so OnDisable can put the gun back if a recoil coroutine is cut
		// short by disabling.
		startPos= transform.localPosition;
		ready = true;
	}

	// Use this for initialization
	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();

		camera = Camera.main;
		Player = GameObject.FindGameObjectWithTag("Player");
		audio = GetComponent<AudioSource>();
	}

	void Update () {
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		if(Input.GetButton("Fire1")&& charge < chargeMax){
			// The check comes before the add, so charge can pass chargeMax by one frame's step.
			charge +=Time.deltaTime*chargeSpeed;
		}
		if(Input.GetButtonDown("Fire1")){
			audio.enabled = true;
		}
		if (Input.GetButtonUp("Fire1")){
			audio.enabled = false;
			GameObject newBullet = Instantiate(bullet, bulletStart.position, bulletStart.rotation);
			newBullet.name="NewBullet";
			ProjectileRedux newP = newBullet.GetComponent<ProjectileRedux>();
			newP.power = charge;
			// At the default chargeStart of 5 the scale is 0.2*5/7, about 0.14; at chargeMax 30 it
			// is about 0.86.
			newP.transform.localScale = new Vector3(0.2f,0.2f,0.2f)*charge/7;
			charge = chargeStart;
			StartCoroutine(LichtAn());
		}
		if(Input.GetButtonDown("Fire2")&&ready){
			RaycastHit hit;
			Vector3 direction = bulletStart.TransformDirection(Vector3.forward);
			
			if(Physics.Raycast(bulletStart.position, direction, out hit))
			{
				myDistance = hit.distance;
				print (hit.transform.name);
				// The hit object must carry a MainStatus; it loses 8 health and the player gains
				// 10, only within 3 units.
				if(hit.transform.gameObject.layer==10 && myDistance < 3 )//Water, when close
				{
					hit.transform.gameObject.GetComponent<MainStatus>().health -=8;
					Player.GetComponent<MainStatus>().health +=10;
				}
			}
			if(sucker){
				Instantiate(sucker, bulletStart.position, bulletStart.rotation);
			}
			ready=false;
			StartCoroutine (GoSuck());
		}
	}

	IEnumerator LichtAn()
	{
		muzzle.SetActive (true);
		transform.localPosition += new Vector3(0,0, kickback);
		yield return new WaitForSeconds (waitTime);
		muzzle.SetActive(false);
		transform.localPosition -= new Vector3(0,0, kickback);
	}
	IEnumerator GoSuck()
	{

		// Pushes the gun forward 0.3 units for 0.6 seconds, and ready returns only after the
		// offset is undone.
		transform.localPosition += new Vector3(0,0, 0.3f);
		yield return new WaitForSeconds (0.6f);
		transform.localPosition -= new Vector3(0,0, 0.3f);
		ready = true;
	}
	void OnDisable () {
		muzzle.SetActive(false);
		transform.localPosition = startPos;
		audio.enabled = false;
	}
}
