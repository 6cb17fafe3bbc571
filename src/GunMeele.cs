/*
 * A left-click while ready plays the "test" animation and enables damager from 0.2 to 0.7 seconds
 * later. ready stays false until then, which blocks new swings.
 */
using UnityEngine;
using System.Collections;

public class GunMeele : MonoBehaviour
{

	public GameObject damager;

	public bool ready = true;
	// Update is called once per frame

	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) && ready)
		{
			GetComponent<Animation>().Play("test");
			StartCoroutine(Attacka()); 
		}
	}

	IEnumerator Attacka()
	{
		ready = false;
		yield return new WaitForSeconds(0.2f);
		damager.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		damager.SetActive(false);
		ready = true;
	}
}
