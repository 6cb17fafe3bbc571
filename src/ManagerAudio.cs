/*
 * Switches background music between a calm track on the first AudioSource and an action track on
 * the second. The switch is driven by the static actionlevel, which other code raises and which
 * decays by one per second. Crossing actionLevelLimit fades into action and raises the limit, and
 * reaching zero fades back. A third source plays the exit clip when the static inExit flag is set.
 */
using UnityEngine;

public class ManagerAudio : MonoBehaviour {
	[SerializeField]
	public	float	showActionlevel;
	public	static float actionlevel = 0;
	public static bool logreading;
	public float damper;
    public enum myStates {stSilent, stAction, intoExit, stExit, intoReading, stReading};


    public	float	actionLevelMin = 4.0f;
	public float actionLevelLimit = 4.0f;
	public float actionLevelMax = 20.0f;

	public float myVolume = 1.0f;
	public float myVolume2 = 1.0f;
	public float speed = 0.5f;
	public float speed2 = 1.2f;

	private bool toggler = true;

	[Header("Do Not Change from here on")]
	public bool inAction = false;
	public static bool inExit = false;


	public static ManagerAudio ManagerAudioInstance;

	public AudioSource[] AudsArray;

	public static AudioSource auds1;
	public static AudioSource auds2;
	public static AudioSource auds3;
	public AudioClip eventMusic;
	public AudioClip exiting;
	public bool fadeOut = false;
	public bool fadeOut2 = false;
	public myStates currentState;

	void Awake(){
		// Extra instances destroy their GameObject, yet the line after still resets actionlevel.
		if (ManagerAudioInstance == null)
		{
			ManagerAudioInstance = this;
		} else if(ManagerAudioInstance != this)
		{
			Destroy(gameObject);
		}
		actionlevel = 0.0f;
	}


	// Use this for initialization
	void Start () {
		
		currentState = myStates.stSilent;
		AudsArray = GetComponents<AudioSource>();
		// Needs at least three AudioSource components on this object.
		auds1 = AudsArray[0];
		auds2 = AudsArray[1];
		auds3 = AudsArray[2];
		actionLevelLimit = actionLevelMin;
	}
	
	public void ToAction (){
		fadeOut = true;
	}

	public void ToSilent (){
		fadeOut2 = true;
	}

		public void GoExit()
	{
		auds1.enabled = false;
		auds2.enabled = false;
		auds3.PlayOneShot(exiting);

	}

	static public void StopAll()
	{
		auds1.enabled = false;
		auds2.enabled = false;
	}

	void Update () {
		// Debug
		showActionlevel = actionlevel;
		if (inExit)
		{
			inExit = false;
			GoExit();
		}
		if (logreading)
		{
			damper = 0.25f;
		} else
		{
			damper = 1.0f;
		}
		if (actionlevel > 0.0f)
		{
			actionlevel -= Time.deltaTime;
		if (actionlevel > actionLevelMax)
		{
			actionlevel = actionLevelMax;
		}
        }
		
		if ((actionlevel > actionLevelLimit) )
		{
			inAction = true;
			// Example: with the limit at 4, a level of 5 starts action and moves the limit to 7.
			// Only passing 7 calls ToAction again.
			actionLevelLimit += 3.0f;
			ToAction ();
		}
		if ((actionlevel <= 0.0f ) && (inAction))
		{
			inAction = false;
			actionLevelLimit = actionLevelMin;
			ToSilent ();
		}


		




		if (fadeOut)
			{
				auds1.volume = myVolume;
				if (myVolume > 0.0f)
				{
					// At speed2 1.2 the calm track fades over about 0.83 seconds, and at speed 0.5
					// the action track fades over 2 seconds. myVolume returns to 1 so the next
					// fade starts at full volume.
					myVolume -= (Time.deltaTime * speed2);
				} else
				{
					fadeOut = false;
					auds1.enabled = false;
					auds2.volume = 1.0f;

					auds2.enabled = true;

					myVolume = 1.0f;
				}
            
            }
			if (fadeOut2)
			{
				auds2.volume = myVolume2;
				if (myVolume2 > 0.0f)
				{
					myVolume2 -= (Time.deltaTime * speed);
				} else
				{
					fadeOut2 = false;
					auds2.enabled = false;
					auds1.volume = 1.0f;

					auds1.enabled = true;

					myVolume2 = 1.0f;
				}
            
            }
	}
}
