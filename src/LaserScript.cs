/*
 * Caches this object's LineRenderer and hides it when the scene starts.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
	private LineRenderer line;
	
	void Start()
	{
		line = gameObject.GetComponent<LineRenderer>();
		line.enabled = false;
	}
}
