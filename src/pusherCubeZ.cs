/*
 * Moves this object back and forth along world Z, between its start position and moveDist past it,
 * at a rate set by moveSpeed.
 */
using UnityEngine;
	
public class PusherCubeZ : MonoBehaviour {

	private float movement;
	public float moveSpeed=2;
	public float moveDist=2;
	private Vector3 posStart;
	void Start () {
	posStart=transform.position;
	}
	
	void Update () {
	movement=Mathf.PingPong(Time.time*moveSpeed, moveDist);
	transform.position =posStart + new Vector3(0,0,movement);
	}
}
