/*
 * Target built on MainStatus. At zero health it spawns optional gibs, tells the ButtonRespawnArray
 * on groupCounter, and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class HealthTargetMember : MainStatus
{
	public GameObject groupCounter;
	
	[Header ("Do Not Change This")]
	public bool alive = true;
	private ButtonRespawnArray theCounter;
	public GameObject gibbs;
	public Material start;
	public Color colorStart ;
	public Color colorHit;
	
	void Start()
	{
		if (groupCounter)
		{
			theCounter = groupCounter.GetComponent<ButtonRespawnArray>();
		}
	}
	
	void Update()
	{	
		if (health <= 0)
		{
			Die ();
		}
	}
	
	void Die()
	{
		// Resetting health to 10 first means a reactivated member is alive again.
		health = 10;
		if (gibbs) Instantiate(gibbs, transform.position, Quaternion.identity);
		if (groupCounter)
		{
			theCounter.OneGoInactive();
		}
		gameObject.SetActive(false);
	}
	
	IEnumerator ColorSwap()
	{
		GetComponent<Renderer>().material.color = colorHit;
		yield return new WaitForSeconds(.05f);
		GetComponent<Renderer>().material.color = colorStart;
	}
}
