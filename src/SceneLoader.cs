/*
 * On Escape, reloads the current scene when thisLevel is set, and otherwise loads the scene named
 * by myLevel.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour
{
    public bool thisLevel;
    public string myLevel = "start";
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (thisLevel)
            {
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                Application.LoadLevel(myLevel);
            }
        }
    }
}
