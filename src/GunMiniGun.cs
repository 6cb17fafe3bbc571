/*
 * Fires a spinning minigun from the left mouse button or LeftControl, spending one bullet from the
 * parent ManagerGuns per shot. nextTime is the gap between shots and shrinks while firing;
 * actuaTime counts down to the next shot. Releasing the trigger resets both, and an empty magazine
 * stops firing with a click sound.
 */
using UnityEngine;

public class GunMiniGun : MonoBehaviour
{
    public GameObject bullet;
    public Transform firehole;

    public GameObject shell;
    public Transform auswurf;

    public Light licht;

    public Transform barrel;
    public float barrelSpeed = 2;

    public bool isFiring;
    public float nextTime = 0.5f;
    public float actuaTime = 0.00f;
    public AudioClip empty;

    ManagerGuns managerAmmo;

    // Use this for initialization
    void Start ()
	{
        managerAmmo = GetComponentInParent<ManagerGuns>();
    }
	
	// Update is called once per frame
	void Update ()
	{
        // LeftControl starts firing too, and releasing it stops it like the mouse button.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.LeftControl))
        {
            isFiring = true;
        }

        if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.LeftControl)){
            isFiring = false;
            nextTime = 0.5f;
            actuaTime = 0.00f;
            
        }

        if (isFiring)
        {

            // Spin-up: nextTime drops by a tenth of the elapsed time, so it goes from 0.5 to 0.1
            // over about 4 seconds. That raises the rate from 2 to about 10 shots per second.
            if(nextTime > 0.1f)
            {
                nextTime = nextTime - Time.deltaTime / 10;
            }

            if(actuaTime > 0)
            {
                actuaTime = actuaTime - Time.deltaTime;
            }
            else if (managerAmmo.ammoBullets < 1)
            {
                isFiring = false;
                GetComponent<AudioSource>().PlayOneShot(empty);
            }
            else
            {


                Vector3 fwd2 = Camera.main.transform.TransformDirection(Vector3.forward);
                RaycastHit hit;

                // On a miss the bullet aims at the point 200 units ahead.
                if (!Physics.Raycast(Camera.main.transform.position, fwd2, out hit, 200)) hit.point = Camera.main.transform.position + fwd2 * 200;

                // Aiming from the firehole at the camera's hit point makes the bullets converge on
                // the screen centre.
                Instantiate(bullet, firehole.position, Quaternion.LookRotation(hit.point - firehole.position));
                
                Instantiate(shell, auswurf.position, auswurf.rotation);
                
                managerAmmo.ammoBullets = managerAmmo.ammoBullets - 1;
                
                actuaTime = nextTime;
            }
            // The barrel turns barrelSpeed / nextTime degrees each frame: with barrelSpeed 2 that
            // is 4 degrees at the start and 20 at full spin.
            barrel.Rotate(0, 0, barrelSpeed/nextTime, Space.Self);

        }
    }
}
