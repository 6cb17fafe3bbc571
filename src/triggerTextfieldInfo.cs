/*
 * At start, finds the UI Text tagged info. While something is in the trigger it shows info there,
 * with sndPling played on entry; leaving sets the text to a single space.
 */
using UnityEngine;
using UnityEngine.UI;

public class triggerTextfieldInfo : MonoBehaviour {

	public Text infoHolder;
	public string info="You see a Door closed.";
	public AudioClip sndPling;
	private AudioSource audio;
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();

		GameObject go = GameObject.FindGameObjectWithTag ("info"); 
			if (go){
				infoHolder=go.GetComponent<Text>();
			}
	}
	
	void OnTriggerEnter(Collider other) {
		infoHolder.text=info;
	  if (sndPling){
			audio.PlayOneShot(sndPling);
		}
	}

	void OnTriggerExit(Collider other) {
	   infoHolder.text=" ";
	}
}
