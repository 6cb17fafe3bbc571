/*
 * Keys 1, 2 and 3 set the time scale to 0.2, 1 and 2. The physics step is scaled with it, so
 * physics keeps about 50 steps per real second; at 0.2 the step is 0.004.
 */
using UnityEngine;
	
public class slowmo : MonoBehaviour {

	public bool mode=true;
	public float actual=1f;
	public bool inmode;
	public float speedset;
	public float speednow;
	
	// Update is called once per frame
	void Update () {

	if (Input.GetKeyDown (KeyCode.Alpha1)){
		mode=false;	
		print ("half");
		actual=0.2f;
	}
	if (Input.GetKeyDown (KeyCode.Alpha2)){
		mode=false;	
		print ("normal");
		actual=1.0f;
	}
	if (Input.GetKeyDown (KeyCode.Alpha3)){
		mode=false;	
		print ("double");
		actual=2f;
	}

	Time.timeScale=actual;
	Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
}
