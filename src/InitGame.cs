/*
 * Adds any missing PlayerPrefs keys with defaults for each level and for the star total, keeps
 * existing values, and then loads the main menu.
 */
using UnityEngine;

public class InitGame : MonoBehaviour
{
	
	[SerializeField]
	GameController gc;

	// Init level status.

	void Awake()
	{
		Init();
		if (!PlayerPrefs.HasKey("StarsCollected"))
		{
			PlayerPrefs.SetInt("StarsCollected", 0);
		}
        PlayerPrefs.Save();
	}

	void Start()
	{
		SceneSwitchController.instance.LoadLevel("02MainMenu");
	}

	void Init()
	{
		for (int i = 0; i < gc.levels.Length; i++)
		{
			string s = "Level" + i.ToString();
			if (!PlayerPrefs.HasKey(s))
			{
				// Eight zeros give SetPlayerPrefStar one slot for each star condition.
				PlayerPrefs.SetString("Level" + i.ToString(), "00000000");
			}
			s = "LevelUnlock" + i.ToString();
			if (!PlayerPrefs.HasKey(s))
			{
				PlayerPrefs.SetInt("LevelUnlock" + i.ToString(), 0);
			}
		} 
	}
}
