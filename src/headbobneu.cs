/*
 * Bobs this object up and down around midpoint while either movement axis is non-zero, using a
 * sine wave whose phase grows by speed each frame and wraps at two pi.
 */
using UnityEngine;

public class headbobneu : MonoBehaviour {
	public float timer;
	public float speed = 0.15f;
	public float ammount = 0.02f;
	public float midpoint;
	

	void Update () {
	float waveSlice = 0.0f;
	float horizontal = Mathf.Abs(Input.GetAxis("Horizontal"));
	float vertical = Mathf.Abs(Input.GetAxis("Vertical"));
		// Standing still resets the phase, so the next step starts from sin(0) at the midpoint.
		if (horizontal == 0 && vertical == 0) {
			timer = 0.0f;
		}
		else {
			waveSlice = Mathf.Sin(timer);
			timer = timer + speed;
			
			if (timer > Mathf.PI * 2) {
				timer = timer - (Mathf.PI * 2);
			}
		}
		if (waveSlice != 0) {
			float translateChange = waveSlice * ammount;
			float totalAxes = horizontal + vertical;
			// The bob scales with combined input capped at 1, e.g. horizontal 0.5 alone gives half
			// of ammount.
			totalAxes = Mathf.Clamp(totalAxes, 0.0f, 1.0f);
			translateChange = totalAxes * translateChange;
			transform.localPosition = new Vector3(0, midpoint + translateChange, 0);
		}
		else {
			transform.localPosition = new Vector3(0, midpoint, 0);
		}
	}
}
