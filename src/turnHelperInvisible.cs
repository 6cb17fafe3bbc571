using UnityEngine;

public class turnHelperInvisible : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The helper stays visible in the editor but is hidden once play starts.
		Renderer rend = GetComponent<Renderer>();
		rend.enabled=false;
	}
}
