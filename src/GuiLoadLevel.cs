/*
 * Loads a scene by its build index, passed in from a button event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiLoadLevel : MonoBehaviour
{

	 public void LoadScene(int sceneNumber)
	 {
	 	Application.LoadLevel(sceneNumber);
	 }


}
