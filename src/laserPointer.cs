/*
 * Every physics step casts a ray forward up to 200 units on myLaspointMask and moves pointer to
 * the hit point. On a miss the pointer stays where it was.
 */
using UnityEngine;

public class LaserPointer : MonoBehaviour {

public GameObject pointer;
public LayerMask myLaspointMask;
int maxDist = 200;


void FixedUpdate () {
		//для задания маски слоя
		int layerMask = 1 << 2;
		layerMask = ~ layerMask;

		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hitX;

		if (Physics.Raycast(transform.position, fwd , out hitX, maxDist, myLaspointMask))
		{
			pointer.transform.position = hitX.point;
		}


}
}
