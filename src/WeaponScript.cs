/*
 * WeaponScript is an abstract weapon behaviour. Spawnpoint returns the first Transform named
 * "Spawnpoint" among this object and its children, or null if there is none.
 */
using UnityEngine;

public abstract class WeaponScript : MonoBehaviour
{
    public Transform Spawnpoint()
    {
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform tr in trans)
        {
            if (tr.name == "Spawnpoint")
                return tr;
        }

        return null;
    }

    public virtual void Action()
    {
        Debug.Log("WeaponScript BAAAAM");
    }
}
