/*
 * Chases the player by walking along its own forward axis while turning toward them. Inside
 * attackrange it either bursts into the gibbs prefab or deals damagedeal every attackpause
 * seconds. It does nothing if no object named "player" was found at Start.
 */
using UnityEngine;
using System.Collections;

public class EnemySpeedy : MonoBehaviour
{

	public GameObject myPlayer;
	public CharacterController controller;

	public float speed = 4.0f;
	public int turnSpeed = 150;

	public float maxrange = 12.0f;
	public float attackrange = 2.0f;
	public float distance;
	public float attackpause = 1.0f;
	public bool attackready = true;
	public int damagedeal = 8;
	public float sightTime = 2.0f;
	public Vector3 dir;
	public float dirpos;
	public bool explodie;
	public GameObject gibbs;
	public bool onlyOnSight;
	// Use this for initialization
	void Start ()
	{
		myPlayer = GameObject.Find("player");
		controller = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (myPlayer)
		{
			distance = Vector3.Distance(transform.position, myPlayer.transform.position);
			if ((distance < maxrange) && ((distance > attackrange)))
			{
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				controller.SimpleMove(forward * speed);
				Quaternion targetRotation = Quaternion.LookRotation(myPlayer.transform.position - transform.position);
				// Slerp clamps its factor to 1, so with turnSpeed 150 any frame longer than about
				// 7 ms turns it fully to face the player. The next line then keeps only yaw.
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
				this.transform.localEulerAngles = new Vector3(0.0f, this.transform.localEulerAngles.y, 0.0f);

				GetComponent<Animation>().Play("A_Run"); 
			} else if ((distance < attackrange) && (GameManager.playerAlive))
			{
				
				GetComponent<Animation>().Play("A_Attack");
				if (explodie)
				{
					Instantiate(gibbs, transform.position, Quaternion.identity);
					Destroy(gameObject);
					

				} else
				{
					if (attackready)
					{
						StartCoroutine(Attacka());
					}
				}
			} else
			{
				// Reached beyond maxrange, at exactly attackrange, or when the player is not
				// alive.
				GetComponent<Animation>().Play("A_idle");
			}
		}
	}

	IEnumerator Attacka()
	{
		attackready = false;
		// Damage lands at once, and the pause only delays the next hit.
		myPlayer.GetComponent<MainStatus>().health -= damagedeal;
		yield return new WaitForSeconds(attackpause);
		attackready = true;
	}
}
