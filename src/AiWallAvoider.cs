/*
 * Turns and walks a CharacterController from the Horizontal and Vertical input axes every frame.
 */
using UnityEngine;

public class AiWallAvoider : MonoBehaviour
{
    public CharacterController controller;
    public float curSpeed;
    public float speed = 3.0f;
    public float rotateSpeed = 3.0f;
    public Vector3 forward;
    void Start()
    {
        controller= GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
        forward = transform.TransformDirection(Vector3.forward);
        curSpeed= speed * Input.GetAxis("Vertical");
         // SimpleMove takes a velocity in units per second and adds gravity itself, so no
         // deltaTime scaling is needed here.
         controller.SimpleMove(forward * curSpeed);
        }
}
