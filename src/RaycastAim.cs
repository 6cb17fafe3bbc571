/*
 * Casts a ray forward up to 200 units each frame and moves the target marker to the hit point. On
 * left click it spawns a spear at firehole aimed at the marker.
 */
using UnityEngine;

public class RaycastAim : MonoBehaviour
{
  public float distanceToGround;
    public Transform target;
    public Transform firehole;
    public GameObject spear;

    void Update()
    {
     Vector3 fwd = transform.TransformDirection(Vector3.forward);

        RaycastHit hit;
        // On a miss the marker keeps its last position.
        if (Physics.Raycast(transform.position, fwd, out hit, 200))
        {
            distanceToGround = hit.distance;
            target.position = hit.point;
        }

        if (Input.GetMouseButtonDown(0))
        {
           
            Instantiate(spear, firehole.position, Quaternion.LookRotation(target.position - firehole.position));
        }



    }
}
