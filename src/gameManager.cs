/*
 * Holds level-wide state in static fields that other scripts change, and resets them in Awake. It
 * also shows timed info messages, applies gas damage to the player and switches to an exit camera
 * when the level completes. Only the first instance stays in onlyGameManagerInstance, but later
 * ones still run the resets before their object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public static GameManager onlyGameManagerInstance;
	public Text infoHolder;
	public static string infoline; 
	public string oldinfo;
	public float timer2;
	public static int barrels;//all barrels destroytable
	public static int enemies;//all enemies alive and dead
	public static int pickups;//found pick ups
	public static int weapons;//all weaponheards
	public static int secrets;//all secret areas
	public static int score;//score total add
	public static int treasure;//total found histogem
	//based on found
	public static int addenemies;
	public static int addpickups;//all pick ups
	public static int addweapons;
	public static int addsecrets;
	public static int addtreasure;
	public static bool playerAlive = true;
	public static bool levelComplete;
	public static int playerLives = 4;
	public bool debugAlive;
	public GameObject newCam;
	public GameObject myPlayer;
	public MainStatus myPlayerStaus;
	public static bool gasdamage;
	public static bool gasMasked;
	public float timer;
	public int gasDamage = 5;
	public float interval = 2f;

	void Awake () {
		
		if (onlyGameManagerInstance == null)
		{
			onlyGameManagerInstance = this; 
		}
		else if (onlyGameManagerInstance != this)
		{
			Destroy(this.gameObject);
		};

		playerLives = 4;
		playerAlive = true;
		barrels = 0;
		secrets = 0;
		weapons = 0;
		enemies = 0;
		pickups = 0;
		addpickups = 0;
		levelComplete = false;
		

	}	

	// Use this for initialization
	void Start () {
		infoline = oldinfo;
		myPlayer = GameObject.FindGameObjectWithTag("Player");
		myPlayerStaus = myPlayer.GetComponent<MainStatus>();
		newCam = GameObject.Find("CameraExit");
		if (newCam)
		{
			newCam.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Other scripts post a message by setting infoline. The message is copied to the text and
		// infoline is reset to oldinfo so it fires once, then the text stays up for 3 seconds.
		if (infoline != oldinfo)
		{
			infoHolder.text = infoline;
			infoline = oldinfo;
			timer2 = 3;
		}
		if (timer2 > 0)
		{
			timer2 -= Time.deltaTime;
		}
		else
		{
			timer2 = 0;
			// Once the 3 seconds are up, the text and both fields are cleared every frame until
			// the next message.
			infoline = oldinfo = string.Empty;
			infoHolder.text = infoline;
		}
		if (playerAlive)
		{
			if (gasdamage && !gasMasked)
			{
				if (timer > 0)
				{
					timer -= Time.deltaTime;
				}
				else
				{
					// Unmasked gas deals gasDamage each interval, e.g. 5 every 2 seconds, with the
					// first hit as soon as the timer reaches 0.
					timer = interval;
					myPlayerStaus.health -= gasDamage;
				}
			}
		}
		if (levelComplete)
		{
			if (newCam)
			{
				// Clearing the flag makes the camera switch happen once. Without an exit camera
				// the flag stays set.
				levelComplete = false;
				myPlayer.SetActive(false);
				newCam.SetActive(true);
			}

		}
	}

}
