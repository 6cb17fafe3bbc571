/*
 * Stretches this object along local Y starting from growthStart, growing by speed per second while
 * growth is below growthMax.
 */
using UnityEngine;
	
public class testObjScaleColl : MonoBehaviour {
	public bool activated;
	public float growthStart;
	public float growth=1;
	public float growthMax=6;
	public float speed=0.3f;
	
	void Start () {
	growth = growthStart;
	transform.localScale = new Vector3(1, growthStart, 1);
	}
	
	void Update () {
	
	if (growth<growthMax){
		growth+= Time.deltaTime * speed;
	}
	transform.localScale = new Vector3(1, growth, 1);
	}
}
