/*
 * Forwards a trigger after a delay. Once trigger is set, Update counts down timeLockdur seconds,
 * then activates targetToActivate's TriggerStarter, plays click and refills the timer.
 */
using UnityEngine;

public class TriggerRelay : TriggerStarter
{	
	public GameObject targetToActivate;
	public AudioClip click;
	public bool triggered;
	AudioSource myAudio;
	public float timeLockpassed;
	public float timeLockdur = 2f;
	
	void Start () {
		myAudio = GetComponent<AudioSource>();
		timeLockpassed = timeLockdur;
	}

	void Update()
	{
		if (trigger)
		{
			// The countdown runs only while trigger stays set; if trigger is cleared partway, the
			// time already counted is kept.
			timeLockpassed -= Time.deltaTime;
			if (timeLockpassed <= 0) {
				Activate();
				trigger = false;
				timeLockpassed = timeLockdur;
			}
		}
	}
	
	public void Activate () {
			triggered = true;
			TriggerStarter simpleDoor = targetToActivate.GetComponent<TriggerStarter> ();
			simpleDoor.Activate ();
			if (click) {
				myAudio.PlayOneShot(click);
			}
		}
}
