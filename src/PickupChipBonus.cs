/*
 * When the player touches it, reports a bonus chip to the level controller, shows its info line,
 * spawns optional sparks and removes itself.
 */
using UnityEngine;

public class PickupChipBonus : MonoBehaviour
{
    public string info= "+ Bonus Chip";
    public GameObject sparks;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            LevelManager.instance.gc.GetBonusChip();
            GameManager.infoline = info;
            if (sparks)
                Instantiate(sparks, transform.position, transform.rotation);
            Destroy(gameObject);

          }
    }


}
