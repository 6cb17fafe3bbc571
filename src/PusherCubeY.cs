/*
 * Moves the object back and forth along world x from its start position. PingPong takes it from 0
 * to moveDist and back at moveSpeed units per second.
 */
using UnityEngine;

public class PusherCubeY : MonoBehaviour
{

    float movement;
    Vector3 posStart;
    public float moveSpeed = 2f;
    public float moveDist = 2f;

    // Start is called before the first frame update
    void Start()
    {
        posStart = transform.position;
    }

    void Update()
    {
        movement = Mathf.PingPong(Time.time * moveSpeed, moveDist);
        transform.position = posStart + new Vector3(movement, 0, 0);
    }
}
