/*
 * Switches target on or off each time its trigger flag is set through a TriggerStarter activation,
 * alternating with toggle and playing sndOpening. Hovering shows info in the Text found by the
 * info tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReceivDamageField : TriggerStarter {
	public GameObject target;
	public bool toggle;
	public Text infoHolder;
	public string info = "Warning Forcefield";
	public AudioClip sndOpening;
	public AudioClip sndLocked;
	AudioSource audio;

	// Start is called before the first frame update
	void Start()
	{
		audio = GetComponent<AudioSource>();
		GameObject gO_infoholder = GameObject.FindGameObjectWithTag ("info");
		if (gO_infoholder) {
			infoHolder = gO_infoholder.GetComponent<Text>();
		}
	}

	void Update()
	{
		if (trigger)
		{
			Activate();
			trigger = false;
		}
	}
	
	void OnMouseEnter()
	{
		if (infoHolder)
		{
			infoHolder.text = info;
		}
	}
	void OnMouseExit()
	{
		if (infoHolder)
		{
			infoHolder.text = " ";
		}
	}

	public void Activate() {
		// When toggle starts false, the first activation hides target, the second shows it, and so
		// on.
		target.SetActive (toggle);
		toggle = !toggle;
		audio.PlayOneShot(sndOpening);
	}
}// class
