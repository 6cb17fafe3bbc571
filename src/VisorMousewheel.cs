/*
 * Tilts this object around its local X axis between 300 and 360 degrees: G raises the angle and T
 * lowers it, by 2 per frame.
 */
using UnityEngine;

public class VisorMousewheel : MonoBehaviour {

	public  float visor;

		void Start(){
			visor=300f;
			transform.localEulerAngles = new Vector3(visor, 0.0f, 0.0f);	
		}
	
		void Update () {
			if (Input.GetKey(KeyCode.G) && visor<360f){
				visor=visor+2;
				transform.localEulerAngles = new Vector3(visor, 0.0f, 0.0f);	
			}
			if (Input.GetKey(KeyCode.T) && visor>300f){
				visor=visor-2;
				transform.localEulerAngles = new Vector3(visor, 0.0f, 0.0f);		
			}
		}
}
