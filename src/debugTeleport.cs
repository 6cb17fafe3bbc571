/*
 * Moves this object to one of up to four preset transforms with F9 through F12. A key whose target
 * is unassigned does nothing.
 */
using UnityEngine;

public class debugTeleport : MonoBehaviour {


	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;


	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.F9))
		{
			if (pos1)
			{
			// Only the position is copied, and rotation stays as it was.
			this.transform.position = pos1.position;
			}
		}

		if (Input.GetKeyDown(KeyCode.F10))
		{
			if (pos2)
			{
			this.transform.position = pos2.position;
			}
		}

		if (Input.GetKeyDown(KeyCode.F11))
		{
			if (pos3)
			{
			this.transform.position = pos3.position;
			}
		}

		if (Input.GetKeyDown(KeyCode.F12))
		{
			if (pos4)
			{
			this.transform.position = pos4.position;
			}
		}
	}
}
