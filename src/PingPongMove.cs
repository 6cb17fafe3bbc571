/*
 * Bobs the object between its start height and moveDist above it at moveSpeed, keeping x and z
 * fixed.
 */
using UnityEngine;

public class PingPongMove : MonoBehaviour
{
    public Vector3 startPos;
    public float moveDist = 2;
    public float moveSpeed = 2;
    private void Start()
    {
        startPos = transform.position;
    }
    void Update()
    {
        float newY = startPos.y + Mathf.PingPong(Time.time * moveSpeed, moveDist);
        transform.position = new Vector3(startPos.x, newY, startPos.z);
    }
}
