/*
 * A gun pickup that counts itself into GameManager.weapons on start. On player contact it unlocks
 * and selects its gun, adds ammunition with no cap, shows its info line, adds 10 score, reports
 * the find and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickupStuffRedux : MonoBehaviour
{

    public int whichGun = 1;
    public GameObject gunholder;

    public int giveAmmo1;
    public int giveAmmo2;
    public int giveAmmo3;
    public int giveAmmo6;

    public string info = "A Gun! 1 BLASTER";
    public GameObject spawn;

    void Start() {
      // whichGun is set from 1 in the inspector but used from 0 by the gun manager. Start runs
      // once, so the shift happens once.
      whichGun --;
      // An object named "Gunholder" with a ManagerGunsRedux component must exist by the time the
      // player touches this pickup.
      gunholder = GameObject.Find("Gunholder");
        GameManager.weapons++;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

          gunholder.GetComponent<ManagerGunsRedux>().SetAvailable(whichGun);
          ManagerAmmoRedux .ammo += giveAmmo1;
          ManagerAmmoRedux .ammo2 += giveAmmo2;
          ManagerAmmoRedux .ammo3 += giveAmmo3;
          ManagerAmmoRedux .ammo6 += giveAmmo6;
            if (spawn)
                Instantiate(spawn,transform.position,Quaternion.identity);
            GameManager.infoline = info;
            GameManager.score += 10;
            LevelManager.instance.gc.GunFound();
            Destroy(gameObject);

          }
    }


}
