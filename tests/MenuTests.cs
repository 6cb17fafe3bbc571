/*
 * Drives the menu, level-select, quit and polish scripts through a simulated Unity host. Each test
 * builds objects with the Scene helpers, plays the scene and feeds input through Host. It then
 * checks the active scene, PlayerPrefs, object activity and recorded one-shots. Menu sets up
 * sixteen named build scenes and a SceneSwitchController with its loading overlay, so a load shows
 * up as the active scene name changing away from "Scene4". Run and LevelSelect call Menu before
 * adding the script under test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class MenuTests
{
	static string Active => SceneManager.GetActiveScene().name;

	/// <summary>
	/// The menu argument is ignored. The parameter only lets Esc be passed where Run expects an
	/// Action&lt;T&gt;, and a direct call passes null.
	/// </summary>
	static void Esc(Component menu) => Host.Press(KeyCode.Escape);

	/// <summary>A fresh world in build scene 4 of sixteen, with the loading screen; a restart keeps the saved data.</summary>
	static void Menu(bool restart = false)
	{
		if (restart) Host.Reset(); else Scene.Fresh();
		// Build index i is named "Scene" + i, so loading index 4 makes "Scene4" active, which is
		// the name later asserts expect when nothing else loads.
		Host.BuildScenes = Enumerable.Range(0, 16).Select(i => "Scene" + i).ToArray();
		Application.LoadLevel(4);
		Host.Step();
		var loader = Scene.Obj("SceneSwitch");
		var overlay = Scene.Obj("Loading", parent: loader.transform);
		// The progress text and loading bar live on the overlay child, not on the loader object
		// itself.
		loader.Add<SceneSwitchController>(s => { s.progressText = overlay.Add<Text>(); s.LoadingBar = overlay.Add<Image>(); });
	}

	/// <summary>Plays a menu script on its own object, gives it its input and plays on.</summary>
	static T Run<T>(Action<T> input, Action<T> wire = null, float seconds = 0.1f) where T : Component
	{
		Menu();
		// wire runs on the new component before Scene.Play, so any fields it sets are in place
		// before the first frame.
		var menu = Scene.Obj("Menu").Add(wire);
		Scene.Play();
		input(menu);
		Host.Seconds(seconds);
		// Errors are checked here, so every Run-based call fails on a logged error even if the
		// caller asserts nothing else.
		Assert.Empty(Host.Errors);
		return menu;
	}

	/// <summary>
	/// Turns the loader's own object into a trigger volume for the walker made by Walks.
	/// </summary>
	static void Zone(NumberLevelLoader loader) => loader.gameObject.Add<BoxCollider>(b => b.isTrigger = true);

	static Action<NumberLevelLoader> Walks(string tag) => loader =>
	{
		// Callers differ only in the tag: "Player" is expected to load a scene, and "Untagged" is
		// expected to leave "Scene4" active.
		var walker = Scene.Obj("Walker", tag: tag);
		walker.Add<BoxCollider>();
		// Gravity is off so the walker does not fall out of the trigger volume.
		walker.Add<Rigidbody>(r => r.useGravity = false);
		walker.SetActive(true);
	};

	/// <summary>The level-select grid: level 0 open with stars "#0#", level 1 "Sewers" costing three stars; no stars given is a restart on the saved data.</summary>
	static StartButtonPanelController LevelSelect(int? stars, out GameController controller)
	{
		// A null star count is a restart: Host.Reset keeps the previous round's PlayerPrefs, and
		// nothing is written below.
		Menu(stars == null);
		if (stars != null)
		{
			PlayerPrefs.SetInt("StarsCollected", stars.Value);
			PlayerPrefs.SetString("Level0", "#0#");
		}
		var gc = controller = ScriptableObject.CreateInstance<GameController>();
		// There are two levels, matching the two buttons built below, and OnLevelButtonPressed
		// addresses them by index.
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>(), ScriptableObject.CreateInstance<LevelObject>() };
		gc.levels[0].starsNeededtoUnlock = 0;
		gc.levels[0].levelSprite = new Sprite();
		gc.levels[1].starsNeededtoUnlock = 3;
		gc.levels[1].levelName = "Sewers";
		var grid = Scene.Obj("Grid").transform;
		foreach (var level in gc.levels)
		{
			// Each button's children are in a fixed order (Name 0, Picture 1, Open 2, Locked 3),
			// and the asserts reach them by those indices.
			var button = Scene.Obj("Level", parent: grid).transform;
			Scene.Obj("Name", parent: button).Add<Text>();
			Scene.Obj("Picture", parent: button).Add<Image>();
			var open = Scene.Obj("Open", parent: button).transform;
			// Sixteen star markers sit under Open, and the asserts inspect indices 8 to 15.
			for (int i = 0; i < 16; i++) Scene.Obj("Star", parent: open);
			var locked = Scene.Obj("Locked", parent: button).transform;
			// The Locked child gets three texts, and the one at index 2 is expected to show the
			// star cost.
			for (int i = 0; i < 3; i++) Scene.Obj("Needs", parent: locked).Add<Text>();
		}
		var panel = Scene.Obj("LevelSelect");
		panel.Add<AudioSource>();
		var select = panel.Add<StartButtonPanelController>(p => { p.Set("gc", gc); p.AllButtonsParent = grid; p.StarsCollectedText = panel.Add<Text>(); p.notEnough = new AudioClip(); });
		Scene.Play();
		return select;
	}

	/// <summary>
	/// Follows the child indices down from t and returns the last object's activeSelf. For example,
	/// Shown(grid, 1, 3) is the Locked child of the second level button.
	/// </summary>
	static bool Shown(Transform t, params int[] path) => path.Aggregate(t, (x, i) => x.GetChild(i)).gameObject.activeSelf;

	[Fact]
	public void Level_select_shows_stars_spends_them_to_unlock_and_starts_an_open_level()
	{
		// Five stars against a cost of three lets the unlock below succeed, and 5 - 3 leaves 2.
		var select = LevelSelect(5, out var gc);
		var grid = select.AllButtonsParent;
		Assert.Equal("5", select.StarsCollectedText.text);
		Assert.Equal("Sewers", grid.GetChild(1).GetChild(0).GetComponent<Text>().text);
		Assert.Same(gc.levels[0].levelSprite, grid.GetChild(0).GetChild(1).GetComponent<Image>().sprite);
		// Level 0 costs nothing, so it shows Open and hides Locked, while level 1 shows Locked
		// until it is bought.
		Assert.True(Shown(grid, 0, 2) && !Shown(grid, 0, 3) && !Shown(grid, 1, 2) && Shown(grid, 1, 3));
		Assert.Equal(new[] { true, false, true, false, false, false, false, false }, Enumerable.Range(8, 8).Select(i => Shown(grid, 0, 2, i)));
		Assert.Equal("3", grid.GetChild(1).GetChild(3).GetChild(2).GetComponent<Text>().text);

		select.OnLevelButtonPressed(1);
		Assert.Equal(2, PlayerPrefs.GetInt("StarsCollected"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock1"));
		Assert.Equal("2", select.StarsCollectedText.text);
		Assert.True(Shown(grid, 1, 2) && !Shown(grid, 1, 3));

		// Quitting and then calling LevelSelect(null) simulates a restart, checking that the spent
		// stars and the unlock survive in PlayerPrefs.
		select.gameObject.Add<GuiQuitGame>().Quit();
		select = LevelSelect(null, out gc);
		grid = select.AllButtonsParent;
		Assert.Equal("2", select.StarsCollectedText.text);
		Assert.True(Shown(grid, 1, 2) && !Shown(grid, 1, 3));
		// Pressing a level that is already unlocked starts it without charging again, so the stars
		// stay at 2.
		select.OnLevelButtonPressed(1);
		// Four frames give the scene switch time to finish before the active scene is read.
		Host.Frames(4);
		Assert.Equal(1, gc.currentLevelIndex);
		Assert.Equal(2, PlayerPrefs.GetInt("StarsCollected"));
		Assert.Equal("TestLevel1", Active);
		Assert.Empty(Host.Errors);

		// In a fresh world with WonLevels 1, only the first of the two buttons is expected to
		// become interactable.
		Scene.Fresh();
		PlayerPrefs.SetInt("WonLevels", 1);
		Button[] buttons = { Scene.Obj("Level0").Add<Button>(b => b.interactable = false), Scene.Obj("Level1").Add<Button>(b => b.interactable = false) };
		Scene.Obj("Grid").Add<GuiEnableButton>(g => g.levelBtns = buttons);
		Scene.Play();
		Assert.Equal(new[] { true, false }, buttons.Select(b => b.interactable));
	}

	[Fact]
	public void Locked_level_with_too_few_stars_plays_the_not_enough_sound_and_changes_nothing()
	{
		// Two stars are one short of the three that level 1 needs.
		var select = LevelSelect(2, out _);
		select.OnLevelButtonPressed(1);
		Host.Frames(4);
		Assert.Equal(new[] { select.notEnough }, select.GetComponent<AudioSource>().oneShots);
		Assert.Equal("2", select.StarsCollectedText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("StarsCollected"));
		Assert.False(PlayerPrefs.HasKey("LevelUnlock1"));
		Assert.True(Shown(select.AllButtonsParent, 1, 3));
		Assert.Equal("Scene4", Active);
	}

	[Fact]
	public void Menus_load_the_scene_they_name_on_their_key_click_trigger_or_button()
	{
		// Each Run starts from a fresh Menu, so each assert sees only the load caused by the
		// script just played.
		Run<StartMenu>(m => Host.Press(KeyCode.Mouse0));
		Assert.Equal("level_1", Active);
		Run<SceneLoader>(Esc);
		Assert.Equal("start", Active);
		Run<EscToMenu>(Esc, e => e.levelname = "Scene2");
		Assert.Equal("Scene2", Active);
		Run<GuiLoadLevel>(g => g.LoadScene(3));
		Assert.Equal("Scene3", Active);
		Run<OnClickLoadLevel>(o => Scene.Click(o.gameObject), o => o.gameObject.Add<BoxCollider>());
		Assert.Equal("level1", Active);
		Run<NumberLevelLoader>(Walks("Player"), Zone);
		Assert.Equal("Scene15", Active);
		Run<EndgameManager>(e => Host.Press("Submit"));
		Assert.Equal("02MainMenu", Active);
	}

	[Fact]
	public void Loaders_reload_the_current_scene_and_ignore_what_is_not_the_player()
	{
		// Reloading the current scene destroys the menu object, so Unity's overloaded == reports
		// it as null while the name stays "Scene4".
		var reloader = Run<SceneLoader>(Esc, s => s.thisLevel = true);
		Assert.True(reloader == null);
		Assert.Equal("Scene4", Active);
		// The untagged walker sets nothing off, so the loader survives and no scene changes.
		var loader = Run<NumberLevelLoader>(Walks("Untagged"), Zone);
		Assert.True(loader != null);
		Assert.Equal("Scene4", Active);
	}

	[Fact]
	public void Menus_switch_panels_on_escape_cancel_and_buttons()
	{
		Menu();
		GameObject main = Scene.Obj("Main"), ingame = Scene.Obj("Ingame"), options = Scene.Obj("Options"), events = Scene.Obj("EventSystem");
		var eventSystem = events.Add<EventSystem>();
		var back = Scene.Obj("Back", parent: options.transform);
		options.Add<AutoSelectButton>(a => { a.myEventSystem = events; a.mySelectedButton = back; });
		options.Add<escToggleMenu>(t => t.turnThisOn = main);
		var toOptions = main.Add<GuiSwitchPanel>(s => { s.PanelOff = main; s.PanelOn = options; });
		Scene.Obj("Esc").Add<EscEnableMenu>(e => { e.mainMenu = main; e.ingameMenu = ingame; });
		Scene.Play();
		// Options is switched off and the selection cleared only after play, so the selection seen
		// after SwitchIt comes from options being turned on.
		options.SetActive(false);
		eventSystem.SetSelectedGameObject(null);

		toOptions.SwitchIt();
		Assert.True(!main.activeSelf && options.activeSelf);
		Assert.Same(back, eventSystem.currentSelectedGameObject);
		Host.Press("Cancel");
		Host.Step();
		Assert.True(main.activeSelf && !options.activeSelf);
		// The first Escape after Cancel is expected to leave main shown and ingame hidden. Only
		// after a release does the next press swap them.
		Esc(null);
		Host.Step();
		Assert.True(main.activeSelf && !ingame.activeSelf);
		Host.Release(KeyCode.Escape);
		Host.Step();
		Esc(null);
		Host.Step();
		Assert.True(!main.activeSelf && ingame.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Quit_buttons_escape_and_right_click_ask_the_application_to_quit()
	{
		Run<EscQuitApp>(Esc);
		Assert.True(Host.QuitRequested);
		Run<GuiQuitGame>(g => g.Quit());
		Assert.True(Host.QuitRequested);
		Run<EscapePanel>(p => p.QuitToDesktop());
		Assert.True(Host.QuitRequested);
		Run<StartMenu>(m => Host.Press(KeyCode.Mouse1));
		Assert.True(Host.QuitRequested);
		// The exit is delayed: there is no quit at 0.9 seconds but there is one 0.2 seconds later,
		// so the delay lies between 0.9 and 1.1 seconds.
		Run<MenuController>(m => { m.OnStartPressed(); m.OnOptionsPressed(); m.OnCreditsPressed(); m.OnSExitPressed(); }, seconds: 0.9f);
		Assert.False(Host.QuitRequested);
		Host.Seconds(0.2f);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void Menu_polish_pulses_picks_a_tip_and_pictures_and_plays_button_sounds()
	{
		Menu();
		Sprite[] pictures = { new Sprite(), new Sprite() };
		string[] tips = { "Jump", "Duck", "Run" };
		var fade = Scene.Prefab("Fade");
		fade.tag = "Fade";
		var button = Scene.Obj("Button");
		var graphic = button.Add<Image>(i => i.color = Color.red);
		button.Add<PulseBtnColor>(p => p.color2 = Color.blue);
		var audio = button.Add<AudioSource>();
		var sound = button.Add<PlaySound>(s => { s.entering = new AudioClip(); s.clicked = new AudioClip(); });
		var tip = Scene.Obj("Tip").Add<Text>();
		tip.gameObject.Add<RandomText>(r => r.loadingText = tips);
		var show = Scene.Obj("Slideshow").Add<Image>();
		show.gameObject.Add<ImageSlideshow>(s => { s.backgrounds = pictures; s.myFade = fade; });
		var picture = Scene.Obj("Picture").Add<Image>();
		picture.gameObject.Add<SwapImageRandom>(s => s.backgrounds = pictures);
		// Seeding with 3 and drawing the picture before the tip predicts both picks, provided the
		// scripts draw in that order. Reseeding hands the scripts the same sequence.
		Random.InitState(3);
		var expectedPicture = pictures[Random.Range(0, 2)];
		var expectedTip = tips[Random.Range(0, 3)];
		Random.InitState(3);

		Scene.Play();
		Assert.Same(expectedPicture, picture.sprite);
		Assert.Equal(expectedTip, tip.text);
		// The slideshow has no picture after 95 frames and has one after 123.
		Host.Frames(95);
		Assert.Null(show.sprite);
		Host.Frames(28);
		Assert.Contains(show.sprite, pictures);
		// One Fade instance exists here, and a second appears after two more seconds.
		Assert.Single(GameObject.FindGameObjectsWithTag("Fade"));
		// Halfway between red (1,0,0) and blue (0,0,1), the red and blue channels both read 0.5.
		Assert.Equal(0.5f, graphic.color.r, 2);
		Assert.Equal(0.5f, graphic.color.b, 2);
		Host.Seconds(2);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Fade").Length);

		sound.PlayBtnSound();
		// Calls every pointer-enter handler on the button, so the entering clip is recorded after
		// the clicked one.
		foreach (var handler in button.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(new PointerEventData(eventSystem: null));
		Assert.Equal(new[] { sound.clicked, sound.entering }, audio.oneShots);
		Assert.Empty(Host.Errors);
	}
}
