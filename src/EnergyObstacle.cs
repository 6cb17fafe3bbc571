/*
 * Grows a sphere from a small start scale toward sizeGoal over time, and after lifeTime seconds
 * spawns sparks once and removes itself a second later.
 */
using UnityEngine;

public class EnergyObstacle : MonoBehaviour {
	public float lifeTime = 8f;
	public float growthSpeed = 0.8f;
	public bool once = true;

	public Transform laserSphere;
	public float startTime;
	public float journeyLength;
	public float distCovered;
	public float fracJourney;
	public Vector3 sizeGoal;
	public Vector3 sizeStart;

	public GameObject sparks;

	// Use this for initialization
	void Start () {
		sizeStart = new Vector3(0.2f,0.2f,0.2f);
		laserSphere.localScale=sizeStart;
		journeyLength = 0.8f;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		distCovered = (Time.time - startTime) * growthSpeed;
		// With journeyLength 0.8 and growthSpeed 0.8, fracJourney reaches 1 after one second; Lerp
		// clamps it, so the scale then holds at sizeGoal.
		fracJourney = distCovered / journeyLength;
		laserSphere.localScale = Vector3.Lerp(sizeStart, sizeGoal, fracJourney);
		lifeTime -=Time.deltaTime;
		if(lifeTime<0){
			if(sparks&&once){
				Instantiate (sparks, laserSphere.position+new Vector3(0f,1f,0f), laserSphere.rotation);
			}
			// Destroy is requested every frame until removal, so once keeps the sparks to a single
			// spawn.
			once=false;
			Destroy(gameObject,1);
		}
	}
}
