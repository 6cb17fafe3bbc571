/*
 * Aims a missile turret at the object named "player". While that object is within range and no
 * burst is running, the turret bobs vertically, lights its red light and turns toward it. When its
 * forward ray hits that transform while ready is set, it starts a four-missile burst. isShooting
 * pauses tracking for the length of the burst, and ready stays false until reloadTime has passed
 * after it.
 */
using UnityEngine;
using System.Collections;

public class EnemyTurretNew: MonoBehaviour
{
    public Transform target;
	public Transform firehole;

	public bool isShooting;

	public float distan;

	public int speed = 90;
    public bool ready = true;
	public float range = 15.0f;
	public float waittime = 0.2f;
	public float reloadTime = 2f;
    public GameObject redlite;
    public AudioClip retarget;
    public GameObject missile;
    public bool doUpDown = true;
    public float moveDist = 2f;
    public float moveSpeed = 2f;
    public Vector3 startPos;
    public float myTime;

    void Start()
	{
		// Looks the target up by object name rather than by tag.
		target = GameObject.Find ("player").transform;
        startPos = transform.position;

    }


    void Update()
    {
        if (target)
        {
            distan = (Vector3.Distance(target.position, transform.position));
            if (distan < range && !isShooting)
            {
                if(doUpDown)
                {
                    // myTime advances only while the turret is tracking, so the bob pauses in
                    // place when the player leaves range.
                    myTime = myTime + Time.deltaTime;

                    // PingPong keeps y between startPos.y and startPos.y + moveDist. With
                    // moveSpeed 2 and moveDist 2, one full up-and-down takes 2 seconds.
                    float newY = startPos.y + Mathf.PingPong(myTime * moveSpeed, moveDist);
                    transform.position = new Vector3(startPos.x, newY, startPos.z);
                }
                    
                redlite.GetComponent<Renderer>().enabled = true;
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, Time.deltaTime * speed);
                RaycastHit hit;

                Vector3 relativePos = transform.TransformDirection(Vector3.forward);
                // The ray uses the turret's own facing, so a burst starts only once rotation has
                // brought it onto the target, and the hit has to resolve to the target transform
                // itself.
                if (Physics.Raycast(transform.position, relativePos, out hit, 16))
                {

                    if (hit.transform == target && ready)
                    {
                        StartCoroutine("ShootBurst");
                        ready = false;
                        isShooting = true;
                        GetComponent<AudioSource>().PlayOneShot(retarget);
                    }

                }
            }
            else
            {
                // This branch is also reached while a burst is running, because the tracking
                // branch requires isShooting to be false.
                redlite.GetComponent<Renderer>().enabled = false;
            }
        }


    }

    /// <summary>
    /// Missiles leave after 0.33, 0.53, 0.73 and 0.87 seconds. Tracking resumes after the last one,
    /// but a new burst waits reloadTime longer.
    /// </summary>
    IEnumerator ShootBurst()
	{
        yield return new WaitForSeconds(0.33f);
        Instantiate(missile, firehole.position, firehole.rotation);
        yield return new WaitForSeconds(0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds (0.2f);
		Instantiate (missile, firehole.position, firehole.rotation);
		yield return new WaitForSeconds (0.14f);
		Instantiate (missile, firehole.position, firehole.rotation);
        isShooting = false;
            yield return new WaitForSeconds (reloadTime);
			ready = true;

	}
}
