/*
 * Aims a bomb launcher at whatever the mouse cursor hits and fires bombs or lays mines. Each frame
 * the gun turns toward the camera raycast hit; Fire1 fires one bullet through FireGunMode1, and
 * the middle mouse button places a mine with no ready check. With useAmmo both draw on the shared
 * ammo2 count. LichtAn shows the muzzle, applies recoil and restores ready after waitTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GunExplodie : MonoBehaviour {
	private LevelManager lvlManager;
	public GameObject bullet;
	public GameObject miene;
	public Transform bulletStart;
	public Light licht;

	public GameObject muzzle;
	public AudioClip empty;
	public bool useAmmo=false;
	public Text ammoGui;
	public ManagerGunsRedux managerAmmo;

	//Gun Behaviour
	public Vector3 startPos;
	public Camera camera;     //Main Camera is used in this gun
	public float myDistance;
	
	public float kickback = -0.2f;
	public float waitTime = 0.3f;
	public float spreadAngle=8;
	public int waveDist=4;
	public bool tridary=true;

	//SIngle Shots Behaviour
	public bool ready = true;
	public bool moveGun = true;

	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "Bombs: "+ManagerAmmoRedux.ammo2;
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
		// This runs before the pause check, so the bomb count stays current even while paused.
		if(ammoGui){
			ammoGui.text = "Bombs: "+ManagerAmmoRedux.ammo2;
		}
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay ( Input.mousePosition );
		if (Physics.Raycast(ray,out hit)){
			myDistance=hit.distance;
		}
		// If the ray misses, the gun keeps its aim.
		if(moveGun && hit.collider){
			transform.LookAt( hit.point, Vector3.up );
		}
            if(Input.GetButtonDown("Fire1")&&ready){
            if(useAmmo){
                if(ManagerAmmoRedux.ammo2>=1){
                    // Shake and ammo use happen only on the useAmmo path; a shot without ammo has
                    // no shake.
                    EZCameraShake.CameraShaker.Instance.ShakeOnce(2f,5f,0f,0.5f);
                    FireGunMode1();
				ManagerAmmoRedux.ammo2--;
				} else {
					GetComponent<AudioSource>().PlayOneShot(empty);
				}
			}else {
				FireGunMode1();
			}
		}
		if(Input.GetMouseButtonDown(2)){
			if(useAmmo){
				if(ManagerAmmoRedux.ammo2>=1){
					Instantiate(miene, bulletStart.position, bulletStart.rotation);
					ManagerAmmoRedux.ammo2--;
				} else {
					GetComponent<AudioSource>().PlayOneShot(empty);
				}
			} else {
				Instantiate(miene, bulletStart.position, bulletStart.rotation);
			}
		}
	}
	void FireGunMode1(){
		// Repeats the caller's ready check, so a call during recoil spawns nothing.
		if(ready){
			ready=false;
			Instantiate(bullet, bulletStart.position, bulletStart.rotation);
			StartCoroutine(LichtAn());
		}
	}
	void FireGunMode2(){
		if(ready){
			ready=false;
		StartCoroutine(ShootBurst());
		StartCoroutine(LichtAn());
		}
	}
	/// <summary>
	/// Spawns five bullets 0.1 to 0.15 seconds apart, then waits one more second before restoring
	/// ready.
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
		yield return new WaitForSeconds(1f);
		ready = true;
	}

	IEnumerator LichtAn()
	{
		muzzle.SetActive (true);
		transform.localPosition += new Vector3(0,0, kickback);
		yield return new WaitForSeconds (waitTime);
		muzzle.SetActive(false);
		transform.localPosition -= new Vector3(0,0, kickback);
		// ready returns only after recoil is undone, so shots are at least waitTime apart, 0.3
		// seconds by default.
		ready = true;
	}
	void OnDisable () {
		muzzle.SetActive(false);
		// Disabling stops running coroutines, which could leave the recoil offset applied, so the
		// stored position is restored.
		transform.localPosition = startPos;
	}
}
