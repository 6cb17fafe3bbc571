/*
 * Casts a 16-unit ray forward each frame, draws a line from the mine to the hit point, and
 * explodes when the hit object is named player.
 */
using UnityEngine;

public class Wallmine : MonoBehaviour {
	public Transform target;
	public LineRenderer line;
	public GameObject explosion;

	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer>();
		line.SetWidth(0.05f, 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, direction, out hit, 16)){
			line.SetPosition(0, hit.point);
			line.SetPosition(1, transform.position);
			// Matches by exact object name, not by tag.
			if(hit.transform.gameObject.name=="player"){
				Instantiate(explosion, transform.position, Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
}
