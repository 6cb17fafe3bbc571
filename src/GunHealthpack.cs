/*
 * Heals the Player-tagged object by damage points on each Fire1 release; with useAmmo it spends
 * one ammo6 band aid per use and plays the empty sound when none are left.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunHealthpack : MonoBehaviour {
	private LevelManager lvlManager;
	public GameObject target; //Player to heal
	public Text ammoGui;
	public AudioClip empty;
	public AudioClip healme;
	public int damage=10; //How much HP is healed
	private AudioSource audio;
	public bool useAmmo = true;

	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "Band Aid: "+ManagerAmmoRedux.ammo6;
		}
	}
	
	// Use this for initialization
	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();

		target = GameObject.FindGameObjectWithTag("Player");
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		if(Input.GetButtonUp("Fire1")){
			if(useAmmo){
				if(ManagerAmmoRedux.ammo6>=1){
					// Health is not capped here, so a player at 95 healed by 10 reaches 105.
					target.GetComponent<MainStatus>().health+=damage;
					audio.PlayOneShot(healme);
					ManagerAmmoRedux.ammo6--;
					if(ammoGui){ ammoGui.text = "Band Aid: "+ManagerAmmoRedux.ammo6; }
				} else {
					audio.PlayOneShot(empty);
				}
			} else {
				// Without useAmmo the heal is free and plays no sound.
				target.GetComponent<MainStatus>().health+=damage;
			}
		}
	}
}
