using UnityEngine;

public class RailMoveWalker : MonoBehaviour {
    public Transform startpos;
    public Transform endpos;
    public float speed = .5f;
    public float maxDistance;


    // Use this for initialization
    void Start () {
        // The end is taken as a local Z value, so the walker must move along its local Z axis
        // within the same parent.
        maxDistance = endpos.localPosition.z;
        
    }
    // Update is called once per frame
    void Update () {
        transform.Translate(0, 0, speed*Time.deltaTime);
        if (transform.localPosition.z > maxDistance) {
            // Snapping back to start makes the rail loop in one direction.
            transform.position = startpos.position;
        }
    }
}
