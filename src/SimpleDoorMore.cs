/*
 * A door that jumps instantly between its start position and doorMoveDist above it. Clicking
 * within minUseDistance, or a set trigger flag, calls Activate; clicking a remote door only shows
 * a hint and plays sndLocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleDoorMore : TriggerStarter { 
	public GameObject Player;
	public Text infoHolder;
	public string info = "You see a Door closed.";
	public Vector3 startPos;
	public float doorMoveDist = 2.3f;
	public Vector3 finPos;
	public Vector3 newPos;
	public bool open = false;
	public float minUseDistance = 4.0f;
	public bool remote;
	public AudioClip sndOpening;
	public AudioClip sndLocked;
	AudioSource audio;

	// Start is called before the first frame update
	void Start()
	{
		audio = GetComponent<AudioSource>();
		Player = GameObject.FindGameObjectWithTag("Player");
		GameObject gO_infoholder = GameObject.FindGameObjectWithTag ("info");
		if (gO_infoholder) {
			infoHolder = gO_infoholder.GetComponent<Text>();
		} else {
			print ("create only one Text Object with new Tag called info");
		}
		// finPos is computed once from the start position, so the open and closed positions stay
		// fixed for the object's lifetime.
		startPos = transform.position;
		finPos = startPos + new Vector3(0, doorMoveDist, 0);
		newPos = finPos;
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

	void OnMouseDown () {
		if (!remote) {
			float dist = Vector3.Distance(Player.transform.position, transform.position);

			if (dist < minUseDistance) {
				Activate();
			}
		} else {
			if (infoHolder) {
				infoHolder.text = "There must be a button or something.";
			}
			audio.PlayOneShot(sndLocked);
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

	public void Activate() {
		open = !open;
		transform.position = newPos;
		audio.PlayOneShot(sndOpening);
		// newPos always holds the position to jump to next: finPos at first, then startPos once
		// the door is open. The door therefore alternates on every call.
		if (open) { newPos = startPos; } else { newPos = finPos; }
		
	}
}// class
