/*
 * A button pressed with interact from within minDist. It calls TriggerStarter.Activate on
 * targetToActivate, which flips that component's trigger flag for its own Update to act on. Each
 * press alternates between pressed and released, swapping the material and, with doMove, stepping
 * by movement and back. useOnlyOnce disables the button for good, while timeLock disables it for
 * timeLockdur seconds.
 */
using UnityEngine;
using UnityEngine.UI;

	public class MouseClickButtonTrigger : MonoBehaviour {
	public Text infoHolder;
	public string info = "You see a Button.";

	public bool useable = true;

	public GameObject targetToActivate;
	public GameObject Player;
	public bool useOnlyOnce = false;
	public bool isReady;
	public bool doMove;
	public AudioClip click;
	AudioSource myAudio;
	Renderer myRender;
	public Material newMaterial;
	public Material startMaterial;


	public bool isPressed = false;
	public bool timeLock;
	public bool timeLocked;
	public float timeLockdur = 2f;
	public float timeLockpassed;
	public Vector3 movement = new Vector3 (0, 0, 0.1f);
	public float minDist = 2.5f;
	
	void Start () {
		myAudio = GetComponent<AudioSource>();
		myRender = GetComponent<Renderer>();
		startMaterial = myRender.material;
		Player = GameObject.FindGameObjectWithTag ("Player");
		GameObject gO_infoholder = GameObject.FindGameObjectWithTag ("info");
		if (gO_infoholder) {
			infoHolder = gO_infoholder.GetComponent<Text>();
		}
		timeLockpassed = timeLockdur;
	}

	void Update()
	{
		if (Input.GetButtonDown ("interact")) {
			float dist = Vector3.Distance(Player.transform.position, transform.position);
            if (dist < minDist) {
                JustDoIt();
            }
		}

		// With timeLockdur at 2, the button becomes useable about two seconds after a press, and
		// timeLockpassed is refilled to 2 for the next lock.
		if (timeLocked) {
			timeLockpassed -= Time.deltaTime;
			if (timeLockpassed <= 0) {
				useable = true;
				timeLocked = false;
				timeLockpassed = timeLockdur;
			}
		}
	}
	
	void JustDoIt () {
		float dist = Vector3.Distance(Player.transform.position, transform.position);
		// The distance is checked again against a fixed 6, so the smaller of minDist and 6 decides
		// the range; with the default minDist of 2.5, Update's check is the one that limits it.
		if (dist < 6 && useable) {
			if (useOnlyOnce) {
				useable = false;
			}
			if (timeLock) {
				useable = false;
				timeLocked = true;
			}
			// The reference is typed TriggerStarter, so the base Activate runs and flips trigger,
			// even on a subclass that declares its own Activate.
			TriggerStarter simpleDoor = targetToActivate.GetComponent<TriggerStarter> ();
			simpleDoor.Activate ();
			if (click) {
				myAudio.PlayOneShot (click);
			}

			if (!isPressed) {
				isPressed = true;
				myRender.material = newMaterial;
				if (doMove) {
					transform.localPosition += movement;
				}

			} else {
				isPressed = false;
				myRender.material = startMaterial;
				if (doMove) {
					transform.localPosition += movement*-1;
				}
			}
		}
		
	}

	
}
