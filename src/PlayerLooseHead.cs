/*
 * Handles player death and revival through the static GameManager fields. When
 * GameManager.playerAlive goes false, Die runs once: it costs a life, notifies LevelManager, hides
 * the gun holder, drops the head as a physics body and moves the disabled body back to the start.
 * While dead, pressing Submit with lives left calls Revive. Revive reverses those steps,
 * reattaches the head and re-arms the one-shot guard.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLooseHead : MonoBehaviour {

	public GameObject Player;
	public GameObject playerHead;
	public GameObject Gunholder;
	public GameObject hurtflash;
	public GameObject reviveSparks;
	public Transform playerFront;
	
	public Transform startPoint;
    public Vector3 StartPos;
	public Quaternion StartRot;
	Quaternion startRotHead;
	bool alive = true;
	bool callMeOnce = true;

	void Start () {
		alive = GameManager.playerAlive;
		Player = GameObject.FindGameObjectWithTag("Player");
		StartRot = Player.transform.rotation;
		startRotHead = playerHead.transform.rotation;
		GameObject spawn0 = GameObject.Find("Spawn0");
		// If an object named Spawn0 exists, it sets the start pose and the player is placed there
		// at once; without it, the player's current position becomes the start.
		startPoint = spawn0 ? spawn0.transform : null;
		if (startPoint)
		{
			StartPos = startPoint.position;
			Player.transform.position = StartPos;
			Player.transform.rotation = startPoint.rotation;
			StartRot = Player.transform.rotation;
		}
		else {StartPos = Player.transform.position;}
	}

	void Update()
	{
		if (!alive && Input.GetButtonDown("Submit") && GameManager.playerLives > 0) { Revive(); }
		// callMeOnce keeps Die from running every frame while playerAlive stays false; Revive sets
		// it true again.
		if (callMeOnce && !GameManager.playerAlive)
		{
			callMeOnce = false;
			Die();
		}
	}

	void Die() {
		GameManager.playerAlive = false;
		GameManager.playerLives--;
		LevelManager.instance.gc.stateChanged = true;
		LevelManager.instance.PlayerDied();
        alive = false;
        
		Gunholder.SetActive(false);
		playerHead.transform.parent = null;
		Player.GetComponent<CharacterController>().enabled = false;
		Player.transform.position = StartPos;
		playerHead.GetComponent<CapsuleCollider> ().enabled = true;
		// Adding a Rigidbody to the unparented head lets it fall and roll on its own; Revive
		// removes that Rigidbody again.
		playerHead.AddComponent<Rigidbody>();

	}

	void Revive() {
		GameManager.playerAlive = true;
		alive = true;
		LevelManager.instance.PlayerRevived();
		Gunholder.SetActive(true);
		Player.GetComponent<CharacterController>().enabled = true;
		playerHead.GetComponent<CapsuleCollider> ().enabled = false;
		Destroy(playerHead.GetComponent<Rigidbody>());
		Player.transform.position = StartPos;
		Player.transform.rotation = StartRot;
		playerHead.transform.position = Player.transform.position + new Vector3 (0, 0, 0);
		playerHead.transform.parent = Player.transform;
		playerHead.transform.localRotation = startRotHead;
		if (reviveSparks) { Instantiate(reviveSparks, playerFront.position, playerFront.rotation);}
        callMeOnce = true;
	}
}
