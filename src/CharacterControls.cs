/*
 * Moves a Rigidbody character from the movement axes, with its own gravity and jumping, and plays
 * walk, block or jump animations. OnCollisionStay sets grounded and the end of every FixedUpdate
 * clears it. Input therefore moves the body only while contacts keep being reported.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]
[RequireComponent (typeof (CapsuleCollider))]
public class CharacterControls : MonoBehaviour 
{
	public float speed = 10.0f;
	public float gravity = 10.0f;
	public float maxVelocityChange = 10.0f;
	public bool canJump = true;
	public float jumpHeight = 2.0f;
	
	private bool grounded = false;
	
	void Awake () 
	{
		// Frozen rotation keeps physics from tipping the capsule, and built-in gravity is off
		// because FixedUpdate applies its own.
		GetComponent<Rigidbody>().freezeRotation = true;
		GetComponent<Rigidbody>().useGravity = false;
	}

	//после обработки физики делаем движение
	void FixedUpdate () 
	{
		if (grounded) 
		{
			//animation
			GetComponent<Animation>()["walk"].speed = Input.GetAxis("Vertical")*2;
			GetComponent<Animation>().Play("walk");
			
			Vector3 targetVelocity = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			targetVelocity = transform.TransformDirection(targetVelocity);
			targetVelocity *= speed;
		
			
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			// Only the gap to the target velocity is applied, clamped per axis. For example, a
			// target x of 10 and a current x of -5 gives 15, clamped to 10.
			Vector3 velocityChange = (targetVelocity - velocity);
			velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
			velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
			// Zeroing y keeps walking from cancelling falls or jumps.
			velocityChange.y = 0;
			GetComponent<Rigidbody>().AddForce(velocityChange, ForceMode.VelocityChange);
			
			if (canJump && Input.GetButton("Jump")) 
			{
				// With the defaults, a jump height of 2 and gravity of 10 give sqrt(40), about 6.3
				// units per second upward.
				GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);
			}
		}
		else if (Input.GetMouseButton(0))
		{
			print("block!");
			GetComponent<Animation>().CrossFade("block");
		}
		else
		{
			GetComponent<Animation>().Play("jump");
		}
		
		// We apply gravity manually for more tuning control
		GetComponent<Rigidbody>().AddForce(new Vector3 (0, -gravity * GetComponent<Rigidbody>().mass, 0));
		
		grounded = false;
	}
	
	void OnCollisionStay () 
	{
		grounded = true;    
	}
	
	float CalculateJumpVerticalSpeed () 
	{
		// From the jump height and gravity we deduce the upwards speed 
		// for the character to reach at the apex.
		return Mathf.Sqrt(2 * jumpHeight * gravity);
	}
}
