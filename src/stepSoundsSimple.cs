/*
 * Plays a random step clip whenever there is movement input, then waits interval seconds before
 * the next one. Holding left shift changes the wait from walkPause to runPause.
 */
using UnityEngine;

public class StepSoundsSimple : MonoBehaviour {

	public float movement;
	public float walkPause = 0.70f;
	public float runPause = 0.40f;
	public bool running;
	public bool ready=true;
	public float interval;
	public float nowTime;
	private AudioSource audioPlayer;
	public AudioClip[] audSteps;

	void Start () {
		audioPlayer=GetComponent<AudioSource>();
		interval=walkPause;
		nowTime=interval;
	}

	void Update () {

		movement=Mathf.Abs(Input.GetAxis("Horizontal"))+Mathf.Abs(Input.GetAxis("Vertical"));

		if (Input.GetKeyDown(KeyCode.LeftShift)){
			interval=runPause;
		}

		if (Input.GetKeyUp(KeyCode.LeftShift)){
			interval=walkPause;
		}

		if (movement!=0 && ready==true){
			ready=false;
			// Integer Random.Range leaves out the upper bound, so the index stays within audSteps.
			int a=Random.Range(0,audSteps.Length);
			audioPlayer.PlayOneShot(audSteps[a]);
		}

		if (ready==false){
			nowTime=nowTime-Time.deltaTime;
			if (nowTime<=0){
				ready=true;
				// A changed interval only applies from the next cooldown, because the running
				// countdown keeps its value.
				nowTime=interval;
			}
		}
	}
}
