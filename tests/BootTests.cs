/*
 * Runs start-up with a GameController of two levels and checks that missing save keys are seeded,
 * an existing one is kept, and the main menu loads behind the loading overlay, which shows 50%
 * partway through.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
	[Fact]
	public void Boot_seeds_missing_save_data_and_loads_the_main_menu_through_the_loading_screen()
	{
		Scene.Fresh();
		PlayerPrefs.SetString("Level1", "#0000000");
		var gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>(), ScriptableObject.CreateInstance<LevelObject>() };
		var loader = Scene.Obj("SceneSwitch");
		var overlay = Scene.Obj("Loading", parent: loader.transform);
		var sw = loader.Add<SceneSwitchController>(s => { s.progressText = overlay.Add<Text>(); s.LoadingBar = overlay.Add<Image>(); });
		Scene.Obj("Init").Add<InitGame>(i => i.Set("gc", gc));

		Scene.Play(2);

		Assert.True(overlay.activeSelf);
		Assert.Equal("50%", sw.progressText.text);
		Assert.Equal(0.5f, sw.LoadingBar.fillAmount, 3);
		Assert.Equal("00000000", PlayerPrefs.GetString("Level0"));
		Assert.Equal("#0000000", PlayerPrefs.GetString("Level1"));
		// A default of -1 tells a missing key from a seeded 0, because PlayerPrefs.GetInt returns
		// the default when the key is absent or does not hold an int.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock0", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock1", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("StarsCollected", -1));
		Host.Frames(3);
		Assert.Equal("02MainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}
}
