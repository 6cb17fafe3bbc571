/*
 * Makes the first WonLevels buttons clickable at start; with WonLevels at 2, buttons 0 and 1
 * unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiEnableButton : MonoBehaviour
{
	public int myWonLevel;
	public Button[] levelBtns;

	void Start()
	{
		EnableLevels();
	}

	void EnableLevels()
	{
			print("WonLevels: " + PlayerPrefs.GetInt("WonLevels"));
			myWonLevel = PlayerPrefs.GetInt("WonLevels");

	 		// The array needs at least WonLevels entries. With nothing saved, the count is 0 and
	 		// no buttons unlock.
	 		for (int i = 0; i < myWonLevel; i++)
	 		{
	 			print("level unlocked"+ i);
	 		    levelBtns[i].interactable = true;
	 		}
	 }
}
