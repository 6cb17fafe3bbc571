/*
 * Adds itself to GameManager.secrets at start. The first time the player enters, it reports the
 * find, adds points to GameManager.score and plays sndSecretArea.
 */
using UnityEngine;

public class triggerGetSecret : MonoBehaviour {

	public AudioClip sndSecretArea;
	private AudioSource audio;
	public bool once=true;
	public int points=1000;
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();

		GameManager.secrets+=1;
	}
	


	void OnTriggerEnter(Collider other) {
		if (once==true && other.gameObject.tag=="Player"){
			LevelManager.instance.gc.SecretFound();
			GameManager.score=GameManager.score+points;
			audio.PlayOneShot(sndSecretArea);
			once=false;
		}

	}
	
}
