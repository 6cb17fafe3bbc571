using UnityEngine;

public class rotateAround : MonoBehaviour
{

    public Transform myAxis;
    public float rotSpeed = 20f;

    // Update is called once per frame
    void Update()
    {
        // Spin the object around the target at 20 degrees/second.
        transform.RotateAround(myAxis.position, Vector3.up, Time.deltaTime * rotSpeed);
    }
}
