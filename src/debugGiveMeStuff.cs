/*
 * Debug shortcuts. F2 toggles gas damage, F3 or Ctrl+H adds 25 health to the player, and Left
 * Ctrl+L makes guns 0 through 7 available through the Gunholder object's ManagerGunsRedux.
 */
using UnityEngine;

public class debugGiveMeStuff : MonoBehaviour {

	public GameObject player;
	public GameObject gunholder;
	public bool gasstogle = true;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		gunholder = GameObject.Find("Gunholder");
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.F2))
		{
			// gasstogle holds the value the next F2 press applies. Starting true, the first press
			// turns gas damage on and the second turns it off.
			GameManager.gasdamage = gasstogle;
			gasstogle = !gasstogle;
		}

		if (Input.GetKeyDown(KeyCode.F3))
		{
			player.GetComponent<MainStatus>().health += 25f;
		}

		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.L))
		{
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(0);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(1);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(2);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(3);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(4);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(5);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(6);
			gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(7);
		}

		if (Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl))
		{
			if (Input.GetKeyDown(KeyCode.H))
			{
				player.gameObject.GetComponent<MainStatus>().health += 25f;
			}
				
		}
	}
}
