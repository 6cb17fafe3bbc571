/*
 * Quits the application on Escape; in the editor, Application.Quit has no effect.
 */
using UnityEngine;

public class EscQuitApp : MonoBehaviour
{

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
