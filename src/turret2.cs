using UnityEngine;
using System.Collections;

/// <summary>
/// Turret that turns toward the object named "player" while it is in range and fires a
/// seven-missile burst when its forward ray hits it.
/// </summary>
public class turret2 : MonoBehaviour {
	
	[Header("Finetune Behaviour here")]
	public Transform firehole;
	public int speed=90;   //How fast the turret rotates towards the player
	public float waittime=0.2f;//Wait time while bursting
	public GameObject missile;//Enemy projectile
	public float reloadTime = 2f;//how long the enemy waits after bursting until he shoots again
	public float range = 15f;
	private bool ready = true;
	public GameObject redlite;
	
	[Header("Do Not Change This")]
	public Transform target;
	[SerializeField]private float distan;
	public AudioClip retarget;
	public bool isShooting;
	
	// Use this for initialization
	void Start () {
		// GameObject.Find throws here if no object named "player" exists, since .transform is read
		// on null.
		target = GameObject.Find("player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (target) {
			distan = Vector3.Distance(target.position,transform.position);
			// While a burst is running the turret stops turning and the red light goes off.
			if(distan<range && !isShooting){
				redlite.GetComponent<Renderer>().enabled=true;
				Quaternion rot = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.RotateTowards(transform.rotation, rot, Time.deltaTime * speed);
			
				RaycastHit hit;
				Vector3 direction = transform.TransformDirection(Vector3.forward);
				// The ray starts at the turret's own position, so it must not hit the turret's own
				// collider or it never fires.
				if ((Physics.Raycast (transform.position, direction, out hit, range))&&(hit.transform==target)&&ready) {
					StartCoroutine("ShootBurst");
					// ready stays false until reloadTime after the last missile, which spaces
					// bursts apart.
					ready = false;
					isShooting = true;
					GetComponent<AudioSource>().PlayOneShot(retarget);
				}
			}
			else
			{
				redlite.GetComponent<Renderer>().enabled=false;
			}
		}
	}
	/// <summary>
	/// Seven missiles over about 1.15 seconds, then reloadTime until the next burst; waittime is
	/// not used here, the delays between missiles are fixed.
	/// </summary>
	IEnumerator ShootBurst () {
		// Each burst raises the shared action level by 4.
		ManagerAudio.actionlevel += 4;
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.15f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		isShooting = false;
		yield return new WaitForSeconds(reloadTime);
		ready = true;
	}
}
