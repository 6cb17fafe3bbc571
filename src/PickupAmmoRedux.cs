/*
 * When the player touches it, adds ammunition to the shared ammo count, shows its info line,
 * spawns optional sparks and removes itself. It is ignored, and stays in place, while the count is
 * already at ammoMax.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickupAmmoRedux : MonoBehaviour
{
    public int ammount = 10;
    public int ammoMax = 80;
    public Text ammoGui;
    public string info= "Ammo Gun 2 Energy";
    public GameObject sparks;


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && ManagerAmmoRedux.ammo < ammoMax )
        {
            ManagerAmmoRedux .ammo += ammount;
            // Clamps the overshoot: 75 plus 10 gives 85, which becomes 80.
            if (ManagerAmmoRedux.ammo > ammoMax)
            {
                ManagerAmmoRedux.ammo = ammoMax;
            }
            GameManager.infoline = info;
            if (sparks)
                Instantiate(sparks, transform.position, transform.rotation);
            Destroy(gameObject);

          }
    }


}
