/*
 * A door that slides vertically by doorMoveDist. It is started by interact within minUseDistance,
 * by the TriggerStarter trigger flag, or by a direct Activate call such as the one from Keylock.
 * Update lerps from doorMoveStart to doorMoveStop over 1/speed seconds and then, with toggler set,
 * reverses the direction so the next activation moves the door back. once leaves the door unable
 * to move again, and doReset makes it activate itself again after resetWait seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleDoor : TriggerStarter {
	public GameObject Player;
	public Text infoHolder;
	public string info = "You see a Door, it's locked.";
	public bool once = true;
	public bool remote;
	public AudioClip sndOpening;
	public AudioClip sndLocked;
	public AudioClip sndStop;
	AudioSource audio;
	public bool toggler = true;
	public float doorMoveDist = 2.3f;
	public float speed = 1.0f;
	public float minUseDistance = 4.0f;
	bool useable = true;
	public bool doReset; // auto close after delay
	public bool isResetting;
	public float resetWait = 5.0f;
	public Vector3 doorMoveStart;
	public Vector3 doorMoveStop;
	public bool isMoving;
	public float progress;


	// Start is called before the first frame update
	void Start()
	{
		audio = GetComponent<AudioSource>();
		Player = GameObject.FindGameObjectWithTag("Player");
		doorMoveStart = transform.position;
		doorMoveStop = doorMoveStart + new Vector3(0, doorMoveDist, 0);
	}

	public void Activate()
	{
		// sndOpening plays on every call, but movement starts only while useable is true.
		if (doReset)
		{
			isResetting = true;
		}
		audio.PlayOneShot(sndOpening);
		if (useable)
		{
			isMoving = true;
		}
		if (once)
		{
			useable = false;
		}
	}

	void Update()
	{
		if (isResetting)
		{
			resetWait -= Time.deltaTime;
			if (resetWait < 0)
			{
				resetWait = 5.0f;
				// A door used once is made useable again so the reset can close it.
				useable = true;
				Activate();
				isResetting = false;
			}
		}

		if (trigger)
		{
			Activate();
			trigger = false;
		}

		if (Input.GetButtonDown("interact"))
		{
			float dist = Vector3.Distance(Player.transform.position, transform.position);
			if (dist < minUseDistance)
			{
				if (!remote)
				{
					Activate();
				}
				else
				{
					audio.PlayOneShot(sndLocked);
				}
			}
		}

		if (isMoving)
		{
			if (progress < 1)
			{
				progress += Time.deltaTime * speed;
				transform.position = Vector3.Lerp(doorMoveStart, doorMoveStop, progress);
			}
			else {
				audio.PlayOneShot(sndStop);
				isMoving = false;
				progress = 0;
				// For example, after opening 2.3 up, the next segment runs -2.3 from where the
				// door stopped, which brings it back down.
				if (toggler) {doorMoveDist *= -1;}
				doorMoveStart = transform.position;
				doorMoveStop = doorMoveStart + new Vector3(0, doorMoveDist, 0);
			}
		}
	}
}// class
