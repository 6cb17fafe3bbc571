/*
 * Compares MainStatus health with nowHealth each frame. A drop shows gotHurtFlash and extends
 * hurtDuration, and the flash hides when the timer runs out. At zero health the player dies, is
 * reset and deactivated, and newCamera takes over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HealthPlayer : MainStatus
{
	public float nowHealth;
	public float hurtTime = .6f;
	public GameObject newCamera;
	public GameObject gotHurtFlash;
	public GameObject gibbs;
	public AudioClip gotHurtSound;
	public AudioClip dying;
	public float hurtDuration;
	public Text healthGui;
	
	void Start()
	{
		nowHealth = health;
	}
	
	void Update()
	{
		if (healthGui) {
			healthGui.text = "Health: " + health;
		}
		
		// The clamp runs before this frame's hit, so each hit adds 0.7 seconds but stacked hits
		// hold the flash for about 2 seconds at most.
		hurtDuration = Mathf.Clamp(hurtDuration, 0.0f, 2.0f);
		
		// Healing lifts nowHealth with health, so the next hit counts from there.
		if (nowHealth < health)
		{
			nowHealth = health;
		}
		if (nowHealth > health)
		{
			hurtDuration += 0.7f;
			gotHurtFlash.SetActive(true);
			print("am hurt for: " + (nowHealth - health) + " points");
			nowHealth = health;
		}
		
		if (hurtDuration > 0) 
		{
			hurtDuration -= Time.deltaTime;
		}
		else
		{
			gotHurtFlash.SetActive(false);
		}
		
		if (health <= 0)
		{
			Die();
			// Health is reset before deactivation, so a reactivated player starts at 100.
			health = 100;
			nowHealth = health;
			gameObject.SetActive(false);
			newCamera.SetActive(true);
		}
	}
	
	IEnumerator Hurtflash()
	{
		gotHurtFlash.SetActive(true);
		yield return new WaitForSeconds(hurtTime);
		gotHurtFlash.SetActive(false);
	}
	
	void Die()
	{
		GameManager.playerAlive = false;
		gotHurtFlash.SetActive(false);
		if (gibbs)
		{
			Instantiate(gibbs, transform.position, Quaternion.identity);
		}
	}
}
