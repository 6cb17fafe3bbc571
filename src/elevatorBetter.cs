/*
 * Moves this object back and forth between its start and target. PingPong sweeps progress from 0
 * to 1 and back, and each way takes 1/speed seconds, which is 5 at 0.2.
 */
using UnityEngine;

public class elevatorBetter : MonoBehaviour {
    public Transform target;
    public Vector3 posStart;
    public Vector3 posEnd;
    public float speed = .2f;
    public float progress;


    // Use this for initialization
    void Start () {
        posStart = transform.position;
        posEnd = target.position;

    }

    private void Update() {
        progress = Mathf.PingPong(Time.time * speed, 1);
        transform.position = Vector3.Lerp(posStart, posEnd, progress);
    }
}
