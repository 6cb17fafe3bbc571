/*
 * Loads the named scene when an object named exactly "player" enters the trigger; it matches the
 * name, not the tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollisionLoadLevel : MonoBehaviour
{
 public string myLevel = "ending";
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "player")
       {
           Application.LoadLevel (myLevel);
       }
    }
}
