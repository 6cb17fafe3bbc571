/*
 * Fills the level-select buttons from GameController's LevelObjects each time the panel is
 * enabled, and handles button presses. Open levels start through GameController and
 * SceneSwitchController. Locked levels are bought with stars saved in PlayerPrefs and are then
 * redrawn as open.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public class StartButtonPanelController : MonoBehaviour {

	[SerializeField]
	GameController gc; 
	public Transform AllButtonsParent;
	public Text StarsCollectedText;
	int starsCollected;
	public GameObject NoEnoughStarsPanel;
	public AudioClip notEnough;

	void OnEnable()
	{
		starsCollected = PlayerPrefs.GetInt ("StarsCollected");
		StarsCollectedText.text = starsCollected.ToString ();

		// Buttons under AllButtonsParent must match gc.levels by index, with at least one child
		// per level.
		for(int i=0; i<gc.levels.Length;i++)
		{
			UpdateButtonUI (i);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//update buttons UI after OnEnable event
	void UpdateButtonUI(int index)
	{
		LevelObject level = gc.levels [index];
		Transform AllLevelUIPieces = AllButtonsParent.GetChild (index);
		//level name
		AllLevelUIPieces.GetChild(0).gameObject.GetComponent<Text> ().text = level.levelName;
		//level picture
		AllLevelUIPieces.GetChild(1).gameObject.GetComponent<Image> ().sprite = level.levelSprite;

		// Child 2 is the open view and child 3 the locked view. Both are hidden first so that only
		// one ends up shown.
		AllLevelUIPieces.GetChild (2).gameObject.SetActive (false);
		AllLevelUIPieces.GetChild (3).gameObject.SetActive (false);


		// A level counts as open if it costs no stars or its LevelUnlock key for that index is
		// saved as 1.
		if (level.starsNeededtoUnlock == 0 || PlayerPrefs.GetInt ("LevelUnlock" + index.ToString() ) == 1 ) {//levels opened
			AllLevelUIPieces.GetChild (2).gameObject.SetActive (true);

			string levelHighScrore = "Level" + index.ToString();
			string accessString = PlayerPrefs.GetString (levelHighScrore);

			// Each of the first 8 characters of the saved Level string that is '#' turns on child
			// i + 8 of the open view. A shorter string leaves the remaining marks off.
			for (int i = 0; i < 8; i++) {
				if (accessString.Length > i && accessString [i] == '#') { 
					AllLevelUIPieces.GetChild (2).GetChild (i + 8).gameObject.SetActive (true);
				} else {
					AllLevelUIPieces.GetChild (2).GetChild (i + 8).gameObject.SetActive (false);
				}
			}
		}
		else{//not opened
			AllLevelUIPieces.GetChild (3).gameObject.SetActive (true);
			AllLevelUIPieces.GetChild (3).GetChild (2).gameObject.GetComponent<Text> ().text = level.starsNeededtoUnlock.ToString ();
		}
	}

	public void OnLevelButtonPressed(int levelIndex)
	{
		LevelObject level = gc.levels [levelIndex];
		if (level.starsNeededtoUnlock == 0 || PlayerPrefs.GetInt ("LevelUnlock" + levelIndex.ToString() ) == 1 ) {
			StartLevel (levelIndex);
		}
		else{
			// Stars are spent and saved before unlocking, e.g. 5 stars and a cost of 2 leave 3. A
			// second press then finds the level open and starts it.
			if (starsCollected >= level.starsNeededtoUnlock)
			{
				starsCollected -= level.starsNeededtoUnlock;
				PlayerPrefs.SetInt ("StarsCollected", starsCollected);
				PlayerPrefs.Save ();
				StarsCollectedText.text = starsCollected.ToString ();

				UnlockLevel (levelIndex);

				}
				else{

				GetComponent<AudioSource>().PlayOneShot(notEnough);

				}
		}
	}

	void UnlockLevel(int levelnum)
	{
		string levelString = "LevelUnlock" + levelnum.ToString();
		PlayerPrefs.SetInt (levelString, 1);
		UpdateButtonUI (levelnum);
	}

	void StartLevel(int levelnum)
	{
		gc.SetCurrentLevel (levelnum);
		// Scene names are built from the index, so level 2 loads TestLevel2.
		SceneSwitchController.instance.LoadLevel ("TestLevel" + levelnum.ToString());
	}
}
