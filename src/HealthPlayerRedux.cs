/*
 * Watches player health each frame. A drop below the last seen value, nowHealth, triggers a hurt
 * flash, a random hurt sound and camera shake, while a rise only updates nowHealth. Health at zero
 * resets to 100 and marks the player dead in GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthPlayerRedux : MainStatus {
	public float nowHealth;
	public float hurtTime = 0.6f;
	public GameObject gotHurtFlash;
	public float hurtDuration;
	public bool amHurt;
	public Text healthGui;
	private AudioSource aud;
	public AudioClip[] audSteps;
	public AudioClip auddying;
	
	// Use this for initialization
	void Start () {
		aud = GetComponent<AudioSource>();
		nowHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		if(healthGui){
			healthGui.text = "Health: "+health;
		}
		hurtDuration = Mathf.Clamp(hurtDuration, 0f, 2f);
		// Only decreases count; healing lifts nowHealth with health, without a flash.
		if(nowHealth<health){
			nowHealth = health;
		}
		if(nowHealth>health){
			amHurt=true;
			// Each hit adds 0.7, capped at 2 by the clamp; draining at 1.5 per second, one hit
			// shows the flash for about 0.47 seconds.
			hurtDuration+=0.7f;
			gotHurtFlash.SetActive(true);
			nowHealth = health;
			int n = Random.Range (0, audSteps.Length);
			aud.PlayOneShot (audSteps[n]);
			EZCameraShake.CameraShaker.Instance.ShakeOnce(3f,9f,0f,0.5f);
		}
		if(amHurt){
			if(hurtDuration > 0)
			{
				hurtDuration-=Time.deltaTime*1.5f;
			} else {
				gotHurtFlash.SetActive(false);
				amHurt=false;
                ManagerAudio.actionlevel += 3.0f;
            }
		}
		if(health <= 0f)
		{
			health = 100;
			nowHealth = health;
			aud.PlayOneShot(auddying);
            print("am dying");
			Die ();
		}
	}
	void Die()
	{
		GameManager.playerAlive=false;
		gotHurtFlash.SetActive(false);
	}
}
