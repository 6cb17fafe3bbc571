/*
 * Tracks the current level's run statistics and turns milestones into stars saved in PlayerPrefs.
 * Each level's key is "Level" plus its index, and its value is an eight-character string in which
 * '#' marks an earned condition: 0 completion, 1 barrels, 2 fast, 3 slow, 4 guns, 5 secrets, 6 no
 * kills, 7 all kills. StartLevel must run before the counting methods. Each change raises
 * stateChanged.
 */
using UnityEngine;

[CreateAssetMenu]
public class GameController : ScriptableObject
{
	public bool DebugMode;

	public LevelObject[] levels;

	LevelObject currentLevel;

	// For editor purposes
	[HideInInspector]
	public int currentLevelIndex;

	[HideInInspector]
	public bool levelStarted;

	[HideInInspector]
	public float timeSinceLevelStarted;

	[HideInInspector]
	public int killCount;

	[HideInInspector]
	public int secretFound;

	[HideInInspector]
	public int barrelShot;

	[HideInInspector]
	public int gunCount;

	[HideInInspector]
	public bool stateChanged;

	[HideInInspector]
	public string levelStatusTemp;

	public bool isPaused;

	public int bonusChips;


	public void SetCurrentLevel(int index)
	{
		Debug.Log("SET LEVEL A " + index);
		currentLevelIndex = index;
		currentLevel = levels[currentLevelIndex];
	}

	public void SetCurrentLevel(LevelObject _currentLevel)
	{
		for (int i = 0; i < levels.Length; i++)
		{
			if (_currentLevel == levels[i])
			{
				Debug.Log("SET LEVEL B " + i);
				currentLevelIndex = i;
				break;
			}
		}

		currentLevel = _currentLevel;
	}

	public void StartLevel()
	{
		isPaused = false;
		// SetPlayerPrefStar reads eight characters of this string, so it must be reset before any
		// star is set.
		levelStatusTemp = "00000000";
		levelStarted = true;
		timeSinceLevelStarted = 0;
		killCount = secretFound = barrelShot = gunCount = 0;
		stateChanged = true;
		bonusChips = 0;
	}

	public void KillEnemy()
	{
		killCount++;

		// Because the test uses >=, kills past the total call SetPlayerPrefStar again. They add no
		// stars, since the slot already holds '#'.
		if (killCount >= (GameManager.enemies))
		{
			SetPlayerPrefStar(7);
		}

		stateChanged = true;
	}
	public void LevelCompleted()
	{
		levelStarted = false;

		SetPlayerPrefStar(0);
		Debug.Log(timeSinceLevelStarted);
		if (timeSinceLevelStarted <= currentLevel.fastTimeInSeconds)
		{
			
			Debug.Log("Too Fast");
			SetPlayerPrefStar(2);
		}

		if (timeSinceLevelStarted >= currentLevel.sloothTimeInSeconds)
		{
			Debug.Log("Too Slow");
			SetPlayerPrefStar(3);
		}

		if (killCount == 0)
		{
			SetPlayerPrefStar(6);
		}
		stateChanged = true;

	}

	public void GunFound()
	{
		gunCount++;

		Debug.Log("Total gun found " + gunCount);

		if (gunCount >= (GameManager.weapons))
		{
			SetPlayerPrefStar(4);
		}

		stateChanged = true;
	}

	public void SecretFound()
	{
		secretFound++;

		Debug.Log("Total secrets found " + secretFound);

		if (secretFound >= (GameManager.secrets))
		{
			SetPlayerPrefStar(5);
		}
		stateChanged = true;
	}

	public void BarrelShot()
	{
		barrelShot++;

		Debug.Log("Total barrels shot found " + barrelShot);

		if (barrelShot >= (GameManager.barrels))
		{
			SetPlayerPrefStar(1);
		}

		stateChanged = true;
	}

	public void GetBonusChip()
	{
		int c;

		c = PlayerPrefs.GetInt("StarsCollected");
		c += 1;
		PlayerPrefs.SetInt("StarsCollected", c);

		stateChanged = true;
	}
	void SetPlayerPrefStar(int condition)
	{
		// Example: a stored "00#00000" with condition 0 becomes "#0#00000" and adds one to
		// StarsCollected, while a repeat call leaves the count unchanged. The stored string needs
		// at least eight characters, as InitGame seeds them.
		string key = "Level" + currentLevelIndex.ToString();
		string temp = PlayerPrefs.GetString(key);
		string str = string.Empty;
		string temp2 = string.Empty;

		for (int i = 0; i < 8; i++)
		{
			if (i == condition)
			{
				if (temp[i] != '#')
				{
					PlayerPrefs.SetInt("StarsCollected", PlayerPrefs.GetInt("StarsCollected") + 1);
					PlayerPrefs.Save();
				}
				str += "#";
				temp2 += "#";
			} else
			{
				str += temp[i];
				// levelStatusTemp keeps only this run's marks, while the saved string keeps
				// earlier ones.
				temp2 += levelStatusTemp[i];
			}
		}

		levelStatusTemp = temp2;
		PlayerPrefs.SetString(key, str);
		PlayerPrefs.Save();

	}
}
