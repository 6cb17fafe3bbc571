/*
 * Holds the shared ammo counts that the gun scripts read and spend, and tracks which gun slots are
 * collected. It switches which guns entry is active and swaps GUI icons between active and
 * inactive sprites. Number keys 0–9 jump straight to a collected slot. The scroll wheel cycles
 * only slots 1 to gunAmmount, skipping uncollected ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerGuns : MonoBehaviour
{
   public GameObject[] guns;
   public int gunAmmount = 0;
   public int gunActive;
   public AudioClip gunswapp;
   public int indexer = 1;
   public int ammoBullets = 30;
   public int maxammoBullets = 100;
   public int ammoEnergy = 30;
   public int ammoshells = 30;
   public bool[] gotWeapon;
   public Image[] guiGunSpriteholder;
   public Sprite[] activeSprite;
   public Sprite[] inactiveSprite;
   public Color activeColor;
   public Color inactiveColor;
   
   
      void Start () 
   	{
		// gunAmmount is the highest index, not the count: with four guns it is 3.
		gunAmmount = guns.Length-1;
		gunActive = indexer;
		guiGunSpriteholder[gunActive].sprite = activeSprite[gunActive];
		guiGunSpriteholder[0].sprite = inactiveSprite[0];
	}
   
   void Update () 
   	{
		// Each key's slot must exist in gotWeapon and guns when that key is pressed.
		if (Input.GetKeyDown(KeyCode.Alpha0) && gotWeapon[0] == true)
		{
			GunSwapp(0);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha1) && gotWeapon[1] == true)
		{
			GunSwapp(1);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha2) && gotWeapon[2] == true)
		{
			GunSwapp(2);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha3) && gotWeapon[3] == true)
		{
			GunSwapp(3);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha4) && gotWeapon[4] == true)
		{
			GunSwapp(4);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha5) && gotWeapon[5] == true)
		{
			GunSwapp(5);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha6) && gotWeapon[6] == true)
		{
			GunSwapp(6);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha7) && gotWeapon[7] == true)
		{
			GunSwapp(7);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha8) && gotWeapon[8] == true)
		{
			GunSwapp(8);
		}
			
		if (Input.GetKeyDown(KeyCode.Alpha9) && gotWeapon[9] == true)
		{
			GunSwapp(9);
		}
			
		// Scrolling steps indexer once, wrapping between 1 and gunAmmount, and Prev/NextItem keep
		// stepping past uncollected slots. Example: gunAmmount 3, slots 1 and 3 collected, indexer
		// 1. Scrolling down wraps to 3, which is collected, so gun 3 is drawn.
		if (Input.GetAxis("Mouse ScrollWheel") < 0 )
			{
				if (indexer >1)
				{
					indexer--;
				}
				else
				{
					indexer = gunAmmount;
				}
				PrevoiusItem();
			}
		else
			{
				if (Input.GetAxis("Mouse ScrollWheel") > 0)
				{
					if (indexer < gunAmmount) 
					{
						indexer++;
					}
					else 
					{
						indexer =1;
					}
				NextItem();
				}
			}
			
	}
	
	void PrevoiusItem()
	{
		// Without a collected gun in 1..gunAmmount there is nothing to swap to.
		if (System.Array.IndexOf(gotWeapon, true, 1, gunAmmount) < 0) return;
		while (gotWeapon[indexer] == false)
			{
				if (indexer > 1)
				{
					indexer--;
				}
				else
				{
					indexer = gunAmmount;
				}
			}
		GunSwapp(indexer);
	}
	
	void NextItem()
	{
		// This has the same rule: at least one collected gun in 1..gunAmmount is needed.
		if (System.Array.IndexOf(gotWeapon, true, 1, gunAmmount) < 0) return;
		while (gotWeapon[indexer] == false)
			{
				if (indexer < gunAmmount) 
				{
					indexer++;
				}
				else 
				{
					indexer =1;
				}
			}
		GunSwapp(indexer);
	}
	
	void GunSwapp(int gunNew)
	{
		indexer = gunNew;
		// The old gun goes off before the new one comes on, so choosing the held gun leaves it
		// active.
		guns[gunActive].SetActive(false);
		guiGunSpriteholder[gunActive].sprite = inactiveSprite[gunActive];
		guns[gunNew].SetActive(true);
		guiGunSpriteholder[gunNew].sprite = activeSprite[gunNew];
		gunActive = gunNew;
		GetComponent<AudioSource>().PlayOneShot (gunswapp);
	}
	
	public void SetAvailable(int pickup)
	{
		// Collecting only enables the slot and shows its inactive icon; the held gun stays.
		gotWeapon[pickup] = true;
		guiGunSpriteholder[pickup].sprite = inactiveSprite[pickup];
	}
}
