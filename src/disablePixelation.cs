using UnityEngine;

public class disablePixelation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// The P key is read, but the block is empty, so nothing happens.
		if (Input.GetKeyDown(KeyCode.P)) {
            
        }
	}
}
