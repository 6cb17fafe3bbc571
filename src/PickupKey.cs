/*
 * A clickable key pickup. Clicking sets key1 on the PlayerInventory of the Player-tagged object
 * found at start, plays click and destroys the pickup 0.5 seconds later; hovering shows info in
 * infoHolder.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickupKey : MonoBehaviour
{
	public Text infoHolder;
	public string info = "You see a Key.";
	public AudioClip click;
	AudioSource audio;
	public GameObject Player;

	void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		audio = GetComponent<AudioSource>();
	}

	void OnMouseDown()
	{
		PlayerInventory inventoryController = Player.GetComponent<PlayerInventory>();
		inventoryController.key1 = true;
   		audio.PlayOneShot(click);
		Destroy(gameObject, 0.5f);
	}

	void OnMouseEnter()
	{
		if (infoHolder)
		{
			infoHolder.text = info;
		}
	}
	void OnMouseExit()
	{
		if (infoHolder)
		{
			infoHolder.text = " ";
		}
	}
}
