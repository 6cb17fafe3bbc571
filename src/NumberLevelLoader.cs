/*
 * Loads the scene at build index 15 when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class NumberLevelLoader : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Application.LoadLevel(15);
        }
    }
}
