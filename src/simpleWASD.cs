/*
 * Drives a first-person CharacterController: mouse X turns the body around world Y, and the input
 * axes move it relative to where it faces, with gravity pulling it down. Turning and movement run
 * only while alive is set, which the Start button or AliveToggler flips together with Gunholder.
 * Mouse speed is saved in PlayerPrefs under ppMouse.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
	
public class SimpleWASD : MonoBehaviour {
	
	public float speed = 6.0f;
	public float gravity = 20.0f;
	public CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	public bool alive;
	public GameObject Gunholder;
	public float speedMouseRotate = 5.0f;
	public float myMouseH=5;
	private float yaw = 0.0f;
	private AudioSource audio;
	public AudioClip sndHitFloor;
	private bool once=true;
	private bool groundet;
	public bool doGroundBump;

	public void AliveToggler(){
		alive=!alive;
		Gunholder.SetActive(alive);
	}
		
	void Start() {
	Screen.lockCursor = true;
	alive=GameManager.playerAlive;
		controller=GetComponent <CharacterController>();
		audio = GetComponent<AudioSource>();
		speedMouseRotate = PlayerPrefs.GetFloat("ppMouse", speedMouseRotate);
	}

	void Update() 	{

		if (Input.GetButtonDown("Start")){
			alive=!alive;
			Gunholder.SetActive(alive);
		}

		if (alive==true){

			yaw += speedMouseRotate * Input.GetAxis("Mouse X");
			transform.eulerAngles = new Vector3(0.0f, yaw, 0.0f);

			// Input is read only while grounded, so in the air the last horizontal velocity
			// carries on and only gravity changes it.
			if (controller.isGrounded) {
				moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
				moveDirection = transform.TransformDirection(moveDirection);
				// runMultiplier is set after the move, so run applies from the next frame: speed 6
				// times 1.6 gives 9.6.
				moveDirection *= speed*runMultiplier;
			}
		
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);


			if (Input.GetButton("run")){
				runMultiplier=1.6f;
			}else{
				runMultiplier=1;
			}
		}
	}

	public void SetMouseH(float myMouseH){
		speedMouseRotate=myMouseH;
		PlayerPrefs.SetFloat("ppMouse", myMouseH);
	}

	void OnCollisionEnter(Collision collision) {
			print("bump");	
			// Only impacts faster than 2 play the hit sound.
			if (collision.relativeVelocity.magnitude >2){
				audio.PlayOneShot(sndHitFloor);
			}
	}



	public float runMultiplier;
}
