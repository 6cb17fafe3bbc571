/*
 * Turns Q, E, left mouse and WASD input into block, shoot and sword states, and shows or hides the
 * shield, gun and sword objects to match. The walk, kick and block flags gate one another, so a
 * held movement key or another action stops a new action from starting. Each shot uses up one
 * round of ammo.
 */
using UnityEngine;

public class PlayerFightControlls : MonoBehaviour {

	public GameObject shield;
	public GameObject gun;
	public GameObject bullet;
	public GameObject shell;
	public GameObject sword;
	public Transform auswurf;
	public bool walk;
	public bool shoot;
	public bool kick;
	public bool block;
	public bool ready=true;
	public int ammo=6;
	public float dauer=1.4f;
	void Start () {
		gun.SetActive(false);
		shield.SetActive(false);
		sword.SetActive(false);
	}

	void Update () {

		// walk is only set at the end of Update, so this check and the ones below use the previous
		// frame's value.
		if (Input.GetKeyDown(KeyCode.Q) && walk==false && shoot==false && kick==false){
			GetComponent<Animation>().CrossFade("block");
			shield.SetActive(true);
			block=true;
		}
		if (Input.GetKeyUp(KeyCode.Q)){
			shield.SetActive(false);
			block=false;

		}

		if (Input.GetKeyDown(KeyCode.E) && walk==false && kick==false&& block==false){
			gun.SetActive(true);
		}

		// A shot fires when E is released: a bullet spawns at the gun's pose and a shell at
		// auswurf, so ammo 6 gives six shots.
		if (Input.GetKeyUp(KeyCode.E) && walk==false  && kick==false && block==false && ammo>0){
			Instantiate(bullet, gun.transform.position, gun.transform.rotation);
			Instantiate(shell, auswurf.position, auswurf.rotation);
			ammo--;
			gun.SetActive(false);
		}
		// Without ammo, releasing E only puts the gun away.
		if (Input.GetKeyUp(KeyCode.E) && ammo<=0){
			gun.SetActive(false);
		}
	
		if (Input.GetMouseButtonDown(0) && walk==false && shoot==false && block==false){
				sword.SetActive(true);
				kick=true;
				}
		// Releasing the button ends the swing whatever the other flags are, so kick cannot stay
		// set.
		if (Input.GetMouseButtonUp(0)){
				sword.SetActive(false);
				kick=false;
				}

		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)){
			walk=true;
		}else{
			walk=false;
		}

	}
}
