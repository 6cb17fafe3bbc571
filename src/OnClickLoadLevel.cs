/*
 * Loads the scene named levelname when this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickLoadLevel : MonoBehaviour
{
    public string levelname = "level1";
   
    void OnMouseDown()
    {
        Application.LoadLevel(levelname);
    }
}
