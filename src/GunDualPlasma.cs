/*
 * Fires plasma while the left mouse button is held and the parent ManagerGuns holds at least 2
 * bullets, alternating between two fireholes. Each shot costs 2 bullets, and ready blocks the next
 * shot for firerate seconds. At 0.5 that comes to 2 shots and 4 bullets per second.
 */
using UnityEngine;
using System.Collections;

public class GunDualPlasma : MonoBehaviour
{
	public GameObject bullet;
	public Transform firehole;
	public Transform firehole2;

	public bool ready = true;
	public float firerate = 0.5f;

    ManagerGuns managerGuns;

    public bool lefthole = true;

	// Use this for initialization
	void Start ()
	{
        managerGuns = GetComponentInParent<ManagerGuns>();
    }
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButton (0) && ready && managerGuns.ammoBullets >= 2) {
			ready = false;
			StartCoroutine (ShootPlasma ());
		}
	}

	IEnumerator ShootPlasma()
    {
        if (lefthole == true)
        {
            Instantiate(bullet, firehole.position, firehole.rotation);
            lefthole = false;
        }
        else
        {
            Instantiate(bullet, firehole2.position, firehole2.rotation);
            lefthole = true;
        }
        managerGuns.ammoBullets = managerGuns.ammoBullets - 2;    
        yield return new WaitForSeconds (firerate);
        ready = true;
	}
}
