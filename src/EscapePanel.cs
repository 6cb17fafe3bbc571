/*
 * Pauses the game by setting Time.timeScale to 0 while the panel is enabled; disabling it locks
 * the cursor and restores a scale of 1. The buttons quit the application or load "02MainMenu".
 */
using UnityEngine;

public class EscapePanel : MonoBehaviour
{
    [SerializeField, HideInInspector]
    GameController gc;

    public void OnEnable()
    {
        Time.timeScale = 0;
    }

    public void OnDisable()
    {
        Screen.lockCursor = true;
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

    public void QuitToDesktop()
    {
        Application.Quit();
    }

    public void ReturnToLevelSelect()
    {
         SceneSwitchController.instance.LoadLevel("02MainMenu");
     }
}
