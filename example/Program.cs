using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the objects the boot scene would hold from the game's own classes, plays it, and
/// prints what the game computed.
/// </summary>
static class Program
{
	static void Main()
	{
		var gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>(), ScriptableObject.CreateInstance<LevelObject>() };

		// Boot scene: InitGame and the loading screen.
		var loader = new GameObject("SceneSwitch");
		loader.SetActive(false);
		var overlay = new GameObject("Loading");
		overlay.transform.SetParent(loader.transform);
		var sw = loader.AddComponent<SceneSwitchController>();
		sw.progressText = overlay.AddComponent<Text>();
		sw.LoadingBar = overlay.AddComponent<Image>();
		var init = new GameObject("Init");
		init.SetActive(false);
		typeof(InitGame).GetField("gc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(init.AddComponent<InitGame>(), gc);
		loader.SetActive(true);
		init.SetActive(true);
		for (int i = 0; i < 5 && SceneManager.GetActiveScene().name != "02MainMenu"; i++)
		{
			Host.Step();
			Console.WriteLine("loading: " + sw.progressText.text);
		}
		Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Level0 = " + PlayerPrefs.GetString("Level0") + ", StarsCollected = " + PlayerPrefs.GetInt("StarsCollected"));
	}
}
