/*
 * Logs a message and quits the application when called, for example from a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiQuitGame : MonoBehaviour
{

	public void Quit()
	{
		print("Goodbye");
		Application.Quit();
	}
}
