/*
 * Left click loads the scene named myLevel; right click quits, which has no effect in the editor.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour
{
    public string myLevel = "level_1";
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel(myLevel);
        }
        if(Input.GetMouseButtonDown(1)) 
        {
            Application.Quit();
        }
    }
}
