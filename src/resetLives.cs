using UnityEngine;

/// <summary>
/// Has no behaviour; Awake is empty.
/// </summary>
public class ResetLives : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
}
