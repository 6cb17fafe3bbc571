/*
 * Within react distance of target, turns gradually toward it, lights redlite and fires a missile
 * when a 16-unit forward raycast hits the target and the cooldown has run out. Bullets and a
 * trigger named latte lower myHealth; at zero or below the turret spawns gibbs and destroys
 * itself. Each shot also flashes the lens flare through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
	
public class turret : MonoBehaviour {

	public Transform target;
	public bool activ;
	public bool ready=true;
	public float waittime;
	public float speed=0.2f;
	public float distan;
	public bool fire;
	public LensFlare flare;
	public GameObject redlite;
	public AudioClip alarm;
	public GameObject missile;
	public GameObject gibbs;
	public bool alive=true;
	public int myHealth=5;
	public float react=22;

	
	// Update is called once per frame
	void Update () {

	if (myHealth<=0){
		KillMeNow();
	}

	if (target){


	distan = Vector3.Distance(target.position,transform.position);

	if (distan<react){
	var rotation = Quaternion.LookRotation(target.position - transform.position);
	// Turns by a slice of the remaining angle: speed 0.2 at 60 fps is about 0.3 percent per frame,
	// so a moving target stays ahead of the aim.
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * speed);

	RaycastHit hit;
	var fwd = transform.TransformDirection(Vector3.forward);
if (Physics.Raycast (transform.position, fwd, out hit, 16)) {
			// The cooldown counts down only on frames where the ray hits something, so after a
			// shot about 1.9 seconds of such frames pass before the next.
			if (hit.transform==target && waittime<0.1){
				Instantiate(missile, transform.position, transform.rotation);
				FlashFlare();
				waittime=2;
			}else{
				waittime-=Time.deltaTime;
			}
		}
			redlite.GetComponent<Renderer>().enabled=true;
			activ=true;
		}else{
			redlite.GetComponent<Renderer>().enabled=false;
		}

	}

	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name =="latte"){
		myHealth-=5;	
		}
	}
	
	void KillMeNow(){
	Instantiate(gibbs, transform.position, transform.rotation);

	Destroy(gameObject);
	}

	void FlashFlare(){
		// Stopping by name first means a shot during a running flash restarts the flash from zero.
		StopCoroutine("FlashFlareCR");
		StartCoroutine("FlashFlareCR");
	}
	
	IEnumerator FlashFlareCR(){
		
		float waitTime=1f;
		
		float startSeconds = 0.1f;
		float endSeconds = 0.1f;
		float maxIntensity = 2.0f;
		float timer = 0.0f;
		// Ramps up to maxIntensity over startSeconds, holds for waitTime, then fades over
		// endSeconds. Brightness is set to zero at the end because the last step can carry timer
		// below zero.
		while (timer < 1.0f)
		{
			timer += Time.deltaTime / startSeconds;
			
			flare.enabled = true;
			flare.brightness = timer * maxIntensity;
			
			yield return null;
		}
		
		yield return new WaitForSeconds(waitTime);
		
		while (timer > 0.0f)
		{
			timer -= Time.deltaTime/endSeconds;
			flare.brightness = timer * maxIntensity;
			yield return null;
		}
		flare.brightness = 0.0f;
		
		flare.enabled = false;
	}
	

}
