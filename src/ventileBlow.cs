/*
 * Plays souOpen, fires the blow animator trigger and spawns spawn 0.6 units above itself whenever
 * something enters the trigger. With randomBurper set, it also does this at random intervals
 * between durMin and durMax seconds.
 */
using UnityEngine;

public class ventileBlow : MonoBehaviour {
	public Animator anim;
	public AudioSource aud;
	public AudioClip souOpen;
	public AudioClip souClose;
	public GameObject spawn;
	public bool randomBurper;
	public float myTime;
	public float durMin=2f;
	public float durMax=5f;

	void Start () {
		anim=GetComponent<Animator>();
		aud=GetComponent<AudioSource>();
		if (randomBurper){
			myTime=Random.Range(durMin, durMax);
		}
	}

	void Update () {

		if (randomBurper){
			// The countdown is drawn again right after each timed burp, and trigger burps do not
			// reset it.
			if (myTime<0){
			 DoBurp();
			myTime=Random.Range(durMin, durMax);
			}else{
			 myTime-=Time.deltaTime;
			}
		}

	}
		
		void OnTriggerEnter(Collider other) {
		DoBurp();

	}

	void DoBurp(){
		aud.PlayOneShot(souOpen);
	    anim.SetTrigger ("blow"); 
		if (spawn){
		Instantiate(spawn, transform.position+new Vector3(0, 0.6f, 0), transform.rotation);
	}

	}
}
