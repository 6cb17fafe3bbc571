/*
 * On any collision destroys itself, first taking damage off MainStatus health if the other object
 * is on layer 10.
 */
using UnityEngine;

public class damager : MonoBehaviour
{
    public int damage = 1;
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == 10)//plkayer
        {
            other.gameObject.GetComponent<MainStatus>().health-= damage;
        }
        Destroy(gameObject);
    }
}
