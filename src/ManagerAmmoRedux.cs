/*
 * Keeps the ammo counts and key flag in static fields, so every weapon reads the same values
 * across scene loads.
 */
using UnityEngine;

public class ManagerAmmoRedux : MonoBehaviour {

    public static ManagerAmmoRedux managerAmmoInstance;

    public static int ammo = 30;
    public static int ammo2 = 6;
    public static int ammo3 = 5;
    public static int ammo4 = 10;
    public static int ammo5 = 10;
    public static int ammo6 = 0;
    public static bool key1 = false;


    // Use this for initialization
    void Awake()
    {
        if (managerAmmoInstance == null)
        {
            managerAmmoInstance = this;
        }
        else if (managerAmmoInstance != this)
        {
            // A second instance removes its whole GameObject, leaving one registered manager.
            Destroy(gameObject);
        }
    }
}
