/*
 * Loads the scene named in levelname, by default "MainMenu", whenever Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EscToMenu : MonoBehaviour
{
 public string levelname = "MainMenu";

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
       {
           Application.LoadLevel (levelname);
       }
    }
}
