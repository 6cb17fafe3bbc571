/*
 * Handles the menu buttons. Only exit does anything: it calls Application.Quit through Invoke one
 * second after the press.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{

    public void OnStartPressed()
    {
    }

    public void OnOptionsPressed()
    {
    }

    public void OnCreditsPressed()
    {
    }

    public void OnSExitPressed()
    {
        Invoke("QuitNow", 1);
    }

	public void QuitNow()
	{
        Application.Quit();
    }
}
