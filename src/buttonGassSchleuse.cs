/*
 * Turns gas on or off when the interact button is pressed within minDist of the player. Each press
 * runs a timed coroutine that activates two TriggerStarter targets, the red light and an optional
 * field, in opposite orders. The coroutine then sets GameManager.gasdamage. inUse blocks further
 * presses, and the button shows newMaterial until the sequence ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buttonGassSchleuse : MonoBehaviour {
	
	public GameObject targetA;
	public GameObject targetB;
	public GameObject redlite;
	public GameObject EmpField;
	public GameObject Player;
	private Renderer myRender;
	private Material startMaterial;
	public Material newMaterial;
	public float minDist = 2.5f;
	public bool hasGass;
	public bool inUse;

	void Start () {
		myRender = GetComponent<Renderer>();
		// The starting material is kept so it can be restored when a sequence finishes.
		startMaterial = myRender.material;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetButtonDown("interact"))
		{
			float distance = Vector3.Distance(Player.transform.position, transform.position);
			if (distance < minDist)
			{
				if (!inUse)
				{
					myRender.material = newMaterial;
					inUse = true;

					if (!hasGass)
					{
						// hasGass picks the direction: without gas the press starts it, with gas
						// the press clears it.
						StartCoroutine(GassOn());
					}
					else
					{
						StartCoroutine(GassOff());
					}
				}
			}
		}
	}

	IEnumerator GassOn()
	{
		TriggerStarter myTarget = targetB.GetComponent<TriggerStarter>();
	
		myTarget.Activate();
		
		// Each step waits 2 seconds, so a full sequence takes about 6 seconds before the button
		// responds again.
		yield return new WaitForSeconds(2);
		redlite.SetActive(true);
		if (EmpField)
		{
			EmpField.SetActive(true);
		}
		
		yield return new WaitForSeconds(2);

		TriggerStarter myTarget2 = targetA.GetComponent<TriggerStarter>();
	
		myTarget2.Activate();

		yield return new WaitForSeconds(2);
			GameManager.gasdamage = true;
			hasGass = true;
			inUse = false;
			myRender.material = startMaterial;
	}

	IEnumerator GassOff()
	{
		TriggerStarter myTarget = targetA.GetComponent<TriggerStarter>();
	
		myTarget.Activate();
		yield return new WaitForSeconds(2);
		GameManager.gasdamage = false;
		hasGass = false;
		
		if (EmpField)
		{
			EmpField.SetActive(false);
		}

		yield return new WaitForSeconds(2);
		redlite.SetActive(false);
		yield return new WaitForSeconds(2);
		TriggerStarter myTarget2 = targetB.GetComponent<TriggerStarter>();
	
		myTarget2.Activate();
		inUse = false;
		myRender.material = startMaterial;
	}
}
