/*
 * Plays message once, the first time an object tagged Player enters this trigger.
 */
using UnityEngine;

public class triggerAudio : MonoBehaviour {

	public AudioSource aud;
	public AudioClip message;
	public bool once=true;

	void Start () {
		aud=GetComponent<AudioSource>();
	}


	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag=="Player" && once==true){
			aud.PlayOneShot(message);
			once=false;
		}

	}
}
