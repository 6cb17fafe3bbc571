/*
 * Shows its first child as a loading screen and loads a scene asynchronously, updating a fill bar
 * and a percentage each frame. instance points to the most recently woken one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSwitchController : MonoBehaviour {

	public static SceneSwitchController instance;
	public Image LoadingBar;
	public Text progressText;


	// Use this for initialization
	void Awake () {
		instance = this;
		transform.GetChild (0).gameObject.SetActive (false);
	}



	public void LoadLevel (string sceneName) {
		transform.GetChild (0).gameObject.SetActive (true);
		StartCoroutine (LoadLevelCoro(sceneName));
	}

	IEnumerator LoadLevelCoro(string sceneName)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync (sceneName);
		while(!async.isDone)
		{
			// Dividing by 0.9 makes a progress of 0.9 read as full, e.g. 0.45 shows 50%.
			float progress = async.progress / 0.9f;
			progressText.text = ((int)(progress * 100f)).ToString () + "%";
			LoadingBar.fillAmount = progress;
			yield return null;
		}
	}
}
