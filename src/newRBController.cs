/*
 * Turns the movement axes, scaled by 12, into Rigidbody force: vertical pushes along x, horizontal
 * along z.
 */
using UnityEngine;

public class newRbController : MonoBehaviour {

	public float vert;
	public float hori;

	// Update is called once per frame
	void Update () {
		
		vert = Input.GetAxis("Vertical")   * 12;
		hori = Input.GetAxis("Horizontal") * 12;

	}

	void FixedUpdate() {
		
		GetComponent<Rigidbody>().AddForce( vert * Time.deltaTime, 0, hori * Time.deltaTime);
	}
}
