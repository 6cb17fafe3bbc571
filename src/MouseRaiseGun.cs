/*
 * Tilts the object up and down with vertical mouse movement, keeping the pitch between -80 and 30
 * degrees. With speedH at 80 and a 0.02-second frame, one unit of mouse input moves it 1.6
 * degrees.
 */
using UnityEngine;

public class MouseRaiseGun : MonoBehaviour
{

    private float pitch = 0.0f;
    public float speedH = 80f;
    public float angle;
    void  Update ()
    {
      // This is the x component of the rotation quaternion, not an angle in degrees.
      angle = transform.localRotation.x;
              pitch = Mathf.Clamp(pitch +  Input.GetAxis ("Mouse Y") * -speedH * Time.deltaTime, -80, 30.0f);
      transform.localEulerAngles = new Vector3(pitch, 0.0f, 0.0f);
    }

    public void SetMouseV(float myMouseV){
      speedH = myMouseV;
    }

}
