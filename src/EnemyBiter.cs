/*
 * Runs a melee enemy as a state machine that sneaks up on the player. Update first recomputes
 * distance and whether the player faces it, then switches on currentState. Attacka plays a timed
 * bite and then hands control back to run.
 */
using UnityEngine;
using System.Collections;

public class EnemyBiter : MonoBehaviour
{
	public GameObject myPlayer;
	public float speed = 4.0f;
	public int turnSpeed = 150;

	public float distance;
	public int damage = 1;

	public bool attackready = true;

	public enum myStates { hurt, idle, flee, run, attack, die };
	public myStates currentState;

	public Vector3 dir;
	public float dirpos;
	public bool isSeen;
	private CharacterController controller;

	private AudioSource aud;
	private Animation anim;
	public AudioClip audScream;
	public AudioClip audAttack;
	public GameObject smoke;


	// Use this for initialization
	void Start ()
	{
		myPlayer = GameObject.Find("player");
		controller = GetComponent<CharacterController>();
		aud = GetComponent<AudioSource>();
		anim = GetComponent<Animation>();
		currentState = myStates.idle;

	}

	// Update is called once per frame
	void Update ()
	{
		distance = Vector3.Distance(transform.position, myPlayer.transform.position);
		Vector3 dire = (myPlayer.transform.position - transform.position).normalized;

		// dir points from the player to this enemy, so its dot with the player's forward is 1
		// straight ahead of the player, 0 beside and -1 directly behind; any non-negative value
		// counts as seen.
		dir = (transform.position - myPlayer.transform.position).normalized;
		dirpos = Vector3.Dot(dir, myPlayer.transform.forward);
		if (dirpos < 0.0f)
		{
			isSeen = false;
		} else
		{
			isSeen = true;
		}
		switch(currentState)
		{
		case myStates.idle:
			
			if (distance < 12.0f)
			{
					if (!isSeen)
					{
						currentState = myStates.run;
					}
			}
			
			break;
		case myStates.run:
			controller.SimpleMove(dire * speed);

			Quaternion targetRotation = Quaternion.LookRotation(myPlayer.transform.position - transform.position);
			transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
			if (isSeen)
			{
				currentState = myStates.flee;
			}
			// Checked after the flee test, so a close enemy goes to attack in that same frame;
			// dirpos below 0.5 means more than 60 degrees off the player's facing.
			if ((distance < 2.0f) && (dirpos < 0.5f))
			{
				
				currentState = myStates.attack;
				attackready = true;

			}
			break;

		case myStates.flee:
			// Backs away at a fixed 2 units per second and ignores speed.
			controller.SimpleMove(dire * -2.0f);
			if (distance > 6.0f)
			{
				currentState = myStates.idle;
			}

			break;

		case myStates.attack:
            
			// Attacka clears attackready at once, so the bite and sound start once per attack
			// state.
			if (attackready)
			{
				StartCoroutine(Attacka());
				aud.PlayOneShot(audAttack);
			}
			break;
		}
	}

	IEnumerator Attacka()
	{

		attackready = false;
		yield return new WaitForSeconds(0.5f);
		anim.Play("attack");
		Instantiate(smoke, transform.position, Quaternion.Euler(270,0, 0));
		
		yield return new WaitForSeconds(1.0f);
		// Uses the distance Update last stored, with a 2.5 reach against the 2.0 that started the
		// bite.
		if (distance < 2.5f)
		{ 
			myPlayer.GetComponent<MainStatus>().health -= damage;
		}
		yield return new WaitForSeconds(0.5f);

		anim.Stop();
		currentState = myStates.run;

	}
}
