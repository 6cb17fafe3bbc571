/*
 * Enemy built on MainStatus. It adds itself to GameManager.enemies at Start and flashes red on
 * each health drop when showPain is set. At zero health it runs Die once: optional gibs, reveal
 * hidden, destroy itself, add 20 score and call KillEnemy.
 */
using UnityEngine;
using System.Collections;

public class HealthEnemy : MainStatus
{
	[Header ("Finetune Behaviour here")]
	public GameObject gibbs;
	public GameObject gibbs2;
	public bool showPain;
	public bool unhide;
	public GameObject hidden;
	
	[Header ("Do Not Change This")]
	public float nowHealth;
	public bool rotOfOrigin;
	public Material start;
	public Color colorStart ;
	public Color colorHit;
	public bool alive = true;
	
	
	void Start()
	{
		if (showPain)
		{
			colorStart = GetComponent<Renderer>().material.color;
			colorHit = Color.red;
		}
		nowHealth = health;
		GameManager.enemies += 1;
	}
	
	void Update()
	{
		if (alive)
		{
			if (showPain && health < nowHealth)
			{
				// StartCoroutine runs ColorSwap up to its first yield at once, so nowHealth
				// catches up this frame and each hit starts one flash.
				StartCoroutine ( ColorSwap() );
			}
			
			if (health <= 0)
			{
				Die ();
			}
		}
	}
	
	void Die()
	{
		alive = false;
		if (gibbs)
		{
			if (!rotOfOrigin)
			{
				Instantiate(gibbs, transform.position, Quaternion.identity);
			}
			else
			{
				Instantiate(gibbs, transform.position, transform.rotation);
			}
		}
		if (gibbs2)
		{
			Instantiate(gibbs2, transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
		}
		if (unhide)
		{
			hidden.SetActive(true);
		}
		// Destroy takes effect at frame end, so the score and kill report below still run.
		// Clearing alive stops repeat calls.
		Destroy(gameObject);
		GameManager.score += 20;
		LevelManager.instance.gc.KillEnemy();
	}
	
	IEnumerator ColorSwap()
	{
		nowHealth = health;
		GetComponent<Renderer>().material.color = colorHit;
		yield return new WaitForSeconds(.05f);
		GetComponent<Renderer>().material.color = colorStart;
	}
}
