/*
 * Flips cursor locking with the L key. Because locked starts true, the first press unlocks.
 */
using UnityEngine;


public class CursorLock : MonoBehaviour 
{
	public bool locked = true;

	void Update () 
	{

		if (Input.GetKeyDown(KeyCode.L))
		{
			locked = !locked;
			Screen.lockCursor = locked;
		}
	
	}
}
