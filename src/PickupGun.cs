/*
 * A clickable gun pickup. A click sets gun1 on the Player's PlayerInventory, plays click and
 * destroys the pickup 0.5 seconds later; hovering shows info.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickupGun : MonoBehaviour
{
	public Text infoHolder;
	public string info = "You see a Gun!!!.";
	public AudioClip click;
	AudioSource audio;
	public GameObject Player;

	void Start()
	{
		audio = GetComponent<AudioSource>();
	}

	void OnMouseDown()
	{
		PlayerInventory inventoryController = Player.GetComponent<PlayerInventory>();
		inventoryController.gun1 = true;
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
