/*
 * A one-shot clickable button. The first click activates targetToActivate's SimpleDoor, plays
 * click, pushes the button 0.1 along local z and swaps its material; after that, useable blocks
 * further clicks.
 */
using UnityEngine;
using UnityEngine.UI;

	public class MouseClickButton : MonoBehaviour {
	public Text infoHolder;
	public string info = "You see a Button.";

	public bool useable = true;

	public GameObject targetToActivate;
	public AudioClip click;
	AudioSource myAudio;
	 Renderer myRender;
	public Material newMaterial;

	void Start () {
		myAudio = GetComponent<AudioSource>();
		myRender = GetComponent<Renderer>();
	}
	
	void OnMouseDown () {
		if (useable) {
			SimpleDoor simpleDoor = targetToActivate.GetComponent<SimpleDoor> ();
			simpleDoor.Activate ();
			myAudio.PlayOneShot(click);
			transform.localPosition += new Vector3 (0, 0, 0.1f);
			useable = false;
			myRender.material = newMaterial;
			if (infoHolder) {
				// Only the stored text changes here; infoHolder shows "done" the next time the
				// mouse hovers over the button.
				info = "done";
			}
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
