/*
 * A hidden, silent bridge that grows along its local z once it is triggered. The trigger flag set
 * through TriggerStarter shows the renderer, enables the audio and starts growth from scaleStart
 * to scaleEnd at speed units per second, while x and y stay at 3 and 0.333.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightbridgeObjectScaler : TriggerStarter
{

	public float scaleStart = 1;
	public float scaleEnd = 3;
	public float scaleNow;
	public float speed = 2;
	public bool activated;
	public bool debug;
	public Renderer rend;
	public AudioSource aud;
	public AudioClip sndDone;

	// Start is called before the first frame update
	void Start()
	{
		rend = GetComponent<Renderer>();
		rend.enabled = false;
		aud = GetComponent<AudioSource>();
		aud.enabled = false;

		scaleNow = scaleStart;
		transform.localScale = new Vector3(3, 0.333f, scaleNow);
	}

	// Update is called once per frame
	void Update()
	{
		if (trigger)
		{
			trigger = false; activated = true; rend.enabled = true; aud.enabled = true;
		}

		if (debug)
		{
			if (Input.GetKeyDown(KeyCode.X)) { activated = !activated; rend.enabled = true; aud.enabled = true; }
		}

		if (activated)
		{
			scaleNow += Time.deltaTime * speed;
			// With speed 2, growing from 1 to 3 takes about one second. Any overshoot is clamped
			// to scaleEnd, the looping sound stops and sndDone plays.
			if (scaleNow >= scaleEnd) { activated = false; scaleNow = scaleEnd; aud.Stop(); if (sndDone) { aud.PlayOneShot(sndDone); } }
			transform.localScale = new Vector3(3, 0.333f, scaleNow);
		}
	}
}// class
