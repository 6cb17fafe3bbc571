/*
 * Escape alternates the two menus: the first press shows the main menu and hides the in-game one,
 * and the next press reverses this. This works because the two flags start opposite and flip
 * together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EscEnableMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject ingameMenu;
    public bool toggle = true;
    public bool toggle2;
    public AudioClip menuOn;
    public AudioClip menuOff;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
              mainMenu.SetActive (toggle);
              if (ingameMenu)
                ingameMenu.SetActive (toggle2);
              toggle = !toggle;
              toggle2 = !toggle2;

        }

    }
}
