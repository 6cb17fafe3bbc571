using UnityEngine;

/// <summary>
/// Each trigger entry flips between two states: the first shows targetA and hides targetB, the next
/// does the reverse, and so on. A click sound plays each time if one is set.
/// </summary>
public class triggerPuzzleSwitch : MonoBehaviour {
	public GameObject targetA;
	public GameObject targetB;
	public AudioClip click;
	private AudioSource audio;
	public bool switcher=true;

	void Start () {
		audio = GetComponent<AudioSource>();
	}

	void OnTriggerEnter(Collider other) {
	if (switcher==true){
		targetA.SetActive(true);
		targetB.SetActive(false);
		switcher=false;
		if (click){
			audio.PlayOneShot(click);
		}
		}else{
		targetA.SetActive(false);
		targetB.SetActive(true);
		switcher=true;
		if (click){
				audio.PlayOneShot(click);
			}
		}
	}
}
