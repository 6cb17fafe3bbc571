/*
 * A clickable light switch. Every click calls Activate on targetToActivate's receiverLight, plays
 * click, can move the switch and swaps its material; hovering shows info in infoHolder.
 */
using UnityEngine;
using UnityEngine.UI;

	public class MouseClickButtonLight : MonoBehaviour {
	public Text infoHolder;
	public string info = "You see a Lightswitch.";

	public bool useable = true;

	public GameObject targetToActivate;
	public bool move;
	public AudioClip click;
	AudioSource myAudio;
	Renderer myRender;
	public Material newMaterial;

	void Start () {
		myAudio = GetComponent<AudioSource>();
		myRender = GetComponent<Renderer>();
	}
	
	void OnMouseDown () {
		receiverLight simpleDoor = targetToActivate.GetComponent<receiverLight> ();
			simpleDoor.Activate ();
			myAudio.PlayOneShot(click);
		if(move)
		{
			// With move set, each click adds another 0.1, so repeated clicks keep shifting the
			// switch further.
			transform.localPosition += new Vector3 (0, 0, 0.1f);
		}
		useable = false;
		myRender.material = newMaterial;
			if (infoHolder) {
				info = "done";
			}
		
	}
	void OnMouseEnter(){
if (infoHolder) {
			infoHolder.text = info;
		}
	}
	void OnMouseExit(){
		if (infoHolder) {
			infoHolder.text = " ";
		}
	}
}
