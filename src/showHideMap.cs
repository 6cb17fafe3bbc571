/*
 * While gotMap is set, each Tab press alternately shows and hides MapObject, starting with show.
 */
using UnityEngine;

public class ShowHideMap : MonoBehaviour {

	public GameObject MapObject;
	public bool toggle=true;
	public bool gotMap=true;
	void Update () {
		if (Input.GetKeyDown(KeyCode.Tab) && gotMap){
			MapObject.SetActive(toggle);
			toggle=!toggle;
		}
	}
}
