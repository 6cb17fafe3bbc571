/*
 * Tests cover the level flow: timer, tab panel, exits and the saved star string, info lines, gas,
 * the airlock, debug keys and the pause screens. Level builds what a level scene holds: a scene
 * switcher with a loading overlay, a GameManager writing to the info label, and a LevelManager
 * with tab and escape panels. It also adds a TabPanel with stars and stat labels, a player and an
 * exit trigger at x 50. Walk teleports the player along x and runs a frame, so trigger zones
 * placed by Zone fire. Tests then read the panels, PlayerPrefs and scene names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	GameController gc;
	LevelManager lm;
	TabPanel tab;
	Text info;
	GameObject player;

	static GameObject Child(GameObject parent, string name)
	{
		var g = new GameObject(name);
		// With worldPositionStays false the child keeps its local zero position under the parent.
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	static Text Label(GameObject parent) => Child(parent, "Text").AddComponent<Text>();

	static GameObject Zone<T>(float x, System.Action<T> wire = null) where T : Component
	{
		var g = Scene.Obj(typeof(T).Name, new Vector3(x, 0, 0));
		// A trigger box at x, on the line the player is walked along.
		g.Add<BoxCollider>(c => c.isTrigger = true);
		g.Add(wire);
		return g;
	}

	void Walk(float x)
	{
		player.transform.position = new Vector3(x, 0, 0);
		// One frame lets trigger enter and exit events fire for the new position.
		Host.Frames(1);
	}

	/// <summary>
	/// The key is held for exactly one frame, then released.
	/// </summary>
	static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Frames(1);
		Host.Release(key);
	}

	/// <summary>A level as its scene wires it: loader, game manager, level manager and its panels, player, exit at x 50.</summary>
	void Level(bool endgame = false, bool endgame2 = false)
	{
		Scene.Fresh();
		PlayerPrefs.SetString("Level0", "00000000");
		// These are statics and outlive the scene reset, so a gas test cannot leak into the next
		// one.
		GameManager.gasdamage = GameManager.gasMasked = false;
		var level = ScriptableObject.CreateInstance<LevelObject>();
		level.levelName = "Docks";
		gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { level };
		var loader = Scene.Obj("SceneSwitch");
		var overlay = Child(loader, "Loading");
		loader.Add<SceneSwitchController>(s => { s.progressText = overlay.AddComponent<Text>(); s.LoadingBar = overlay.AddComponent<Image>(); });
		Scene.Obj("GameManager").Add<GameManager>(m => m.infoHolder = info = Label(m.gameObject));
		var ui = Scene.Obj("LevelManager");
		lm = ui.Add<LevelManager>(m => { m.gc = gc; m.currentLevel = level; m.tabPanel = Child(ui, "Tab"); m.escapePanel = Child(ui, "Escape"); });
		lm.levelName = Child(lm.tabPanel, "Name");
		lm.gameOver = Child(lm.tabPanel, "GameOver");
		lm.levelCompleted = Child(lm.tabPanel, "Completed");
		lm.gameOver.SetActive(false);
		lm.levelCompleted.SetActive(false);
		lm.escapePanel.AddComponent<EscapePanel>();
		tab = lm.tabPanel.AddComponent<TabPanel>();
		tab.levelName = lm.levelName.AddComponent<Text>();
		tab.startParents = Child(lm.tabPanel, "Stars").transform;
		for (int i = 0; i < 16; i++) Child(tab.startParents.gameObject, "Star");
		// Fills the named TabPanel fields with labels, so the panel finds every stat text.
		foreach (var f in new[] { "livesRemaining", "infoBarrels", "infoTime", "infoGun", "infoSecrets", "infoMob" }) tab.Set(f, Label(lm.tabPanel));
		player = Scene.Obj("Player", tag: "Player");
		player.Add<MainStatus>();
		player.Add<BoxCollider>();
		player.Add<Rigidbody>(r => r.useGravity = false);
		// The exit sits at x 50, so Walk(50) finishes the level. The flags choose the ending
		// scene.
		Zone<CollideExit>(50, e => { e.isEndgame = endgame; e.isEndgame2 = endgame2; });
	}

	[Fact]
	public void Level_timer_runs_while_alive_tab_panel_shows_the_stats_and_stars_and_completion_returns_to_the_menu()
	{
		Level();
		Zone<triggerGetSecret>(10).Add<AudioSource>();
		GameManager.playerAlive = false;
		Scene.Play();
		Host.Seconds(1);
		Assert.Equal(1.02f, gc.timeSinceLevelStarted, 3);
		GameManager.playerAlive = false;
		Host.Seconds(1);
		GameManager.playerAlive = true;
		Walk(10);
		Host.Press("info");
		Host.Frames(2);
		Assert.True(lm.tabPanel.activeSelf);
		Assert.Equal("Docks", tab.levelName.text);
		// After a short alive run the panel shows the level name, the lives, one secret of one,
		// and only star child 13 lit.
		Assert.Equal("Lives: 4", tab.livesRemaining.text);
		Assert.Equal("Squirrel or Sloth: 1", tab.infoTime.text);
		Assert.Equal("Secrets: 1/1", tab.infoSecrets.text);
		Assert.Equal(new[] { 13 }, Enumerable.Range(8, 8).Where(i => tab.startParents.GetChild(i).gameObject.activeSelf));
		Host.Release("info");
		Host.Frames(1);
		Assert.False(lm.tabPanel.activeSelf);
		// Reaching the exit opens the panel on its completed view and hides the level name. Submit
		// then loads "02MainMenu".
		Walk(50);
		Assert.True(lm.tabPanel.activeSelf && lm.levelCompleted.activeSelf);
		Assert.False(lm.levelName.activeSelf);
		Host.Press("Submit");
		Host.Frames(3);
		Assert.Equal("02MainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Death_pins_the_tab_panel_and_shows_game_over_only_when_no_lives_are_left()
	{
		Level();
		Scene.Play();
		// After a death, pressing and releasing info does not close the panel.
		lm.PlayerDied();
		Host.Press("info");
		Host.Frames(1);
		Host.Release("info");
		Host.Frames(1);
		Assert.True(lm.tabPanel.activeSelf);
		// Game over stays hidden while lives remain and shows once playerLives is 0.
		Assert.False(lm.gameOver.activeSelf);
		lm.PlayerRevived();
		Assert.False(lm.tabPanel.activeSelf);
		GameManager.playerLives = 0;
		lm.PlayerDied();
		Assert.True(lm.gameOver.activeSelf);
		Assert.False(lm.levelName.activeSelf);
		Host.Press("Submit");
		Host.Frames(3);
		Assert.Equal("02MainMenu", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(false, "00Ending")]
	[InlineData(true, "00Ending2")]
	public void Submit_after_an_end_game_exit_loads_the_ending_the_exit_names(bool endgame2, string ending)
	{
		// Both endgame flags set on the exit. Submit loads the ending the second flag picks.
		Level(true, endgame2);
		Scene.Play();
		Walk(50);
		Host.Press("Submit");
		Host.Frames(3);
		Assert.Equal(ending, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Exit_kills_secret_gun_barrels_and_bonus_chip_mark_their_stars_and_count_each_star_once()
	{
		Level();
		PlayerPrefs.SetInt("StarsCollected", 0);
		Zone<triggerGetSecret>(10).Add<AudioSource>();
		Zone<PickupChipBonus>(20);
		Scene.Obj("Bot").Add<HealthEnemy>(e => e.health = 0);
		Scene.Obj("Won").Add<WinLevelPlayerPrefs>(w => w.levelNumber = 3);
		// An exploded barrel counts. The crate with default fields is left alone.
		Scene.Obj("Barrel").Add<BarrelDelayedExp>(b => { b.health = 0; b.isBarrel = true; b.gibbs = Scene.Prefab("Gibs"); });
		Scene.Obj("Crate").Add<BarrelDelayedExp>();
		Scene.Play();
		Walk(10);
		Walk(20);
		Assert.Equal("+ Bonus Chip", info.text);
		// Finding the gun a second before the exit is enough for its star.
		gc.GunFound();
		Host.Seconds(1);
		Walk(50);
		Assert.Equal("###0##0#", PlayerPrefs.GetString("Level0"));
		// The saved string and the controller's temporary copy must match.
		Assert.Equal("###0##0#", gc.levelStatusTemp);
		Assert.Equal(7, PlayerPrefs.GetInt("StarsCollected"));
		// WonLevels takes the levelNumber set on WinLevelPlayerPrefs.
		Assert.Equal(3, PlayerPrefs.GetInt("WonLevels"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A_slow_finish_without_kills_marks_the_slow_and_pacifist_stars_and_a_star_saved_before_counts_no_more()
	{
		Level();
		// Slot 0 is already '#' before the run.
		PlayerPrefs.SetString("Level0", "#0000000");
		PlayerPrefs.SetInt("StarsCollected", 0);
		// Finishing after 2 s, at the slow time, marks slots 3 and 6. The saved slot 0 is not
		// counted again, so StarsCollected is 2.
		lm.currentLevel.fastTimeInSeconds = 1;
		lm.currentLevel.sloothTimeInSeconds = 2;
		Scene.Play();
		Host.Seconds(2);
		Walk(50);
		Assert.Equal("#00#00#0", PlayerPrefs.GetString("Level0"));
		Assert.Equal(2, PlayerPrefs.GetInt("StarsCollected"));
	}

	[Fact]
	public void Info_line_shows_for_three_seconds_texts_type_out_and_info_zones_show_on_enter_and_clear_on_exit()
	{
		Level();
		var hud = Scene.Obj("Hud", tag: "info").Add<Text>();
		var pling = new AudioClip();
		var zone = Zone<triggerTextfieldInfo>(10, z => { z.info = "A locked door."; z.sndPling = pling; });
		var sound = zone.Add<AudioSource>();
		var typer = Scene.Obj("Typer").Add<Text>(t => t.text = "Hi!");
		typer.gameObject.Add<TextTyper>();
		var holder = Scene.Obj("Holder");
		var voice = holder.Add<AudioSource>();
		var infoText = holder.Add<Text>();
		holder.Add<TextInfoHolder>(h => h.audInfo = pling);
		Scene.Play();
		// The typer shows one character right after play and the full text by 2.9 s.
		Assert.Equal("H", typer.text);
		// The holder starts with its own opening line. DisplayNewText replaces it and plays the
		// pling once.
		Assert.Equal("So this is the start of the game", infoText.text);
		TextInfoHolder.TextInfoHolderSingleton.DisplayNewText("Gate open");
		Assert.Equal("Gate open", infoText.text);
		Assert.Equal(new[] { pling }, voice.oneShots);
		GameManager.infoline = "Saved";
		// The infoline stays for about three seconds. It is still shown at 2.9 s and blank by 3.1
		// s.
		Host.Seconds(2.9f);
		Assert.Equal("Saved", info.text);
		Assert.Equal("Hi!", typer.text);
		Host.Seconds(0.2f);
		Assert.Equal("", info.text);
		// Entering the zone writes its text to the object tagged "info" and plays the pling.
		// Leaving sets a single space.
		Walk(10);
		Assert.Equal("A locked door.", hud.text);
		Assert.Equal(new[] { pling }, sound.oneShots);
		Walk(0);
		Assert.Equal(" ", hud.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Gas_zone_hurts_the_player_every_interval_until_the_gas_mask_is_on()
	{
		Level();
		Zone<GasTrigger>(10);
		var mask = Scene.Obj("GasMask");
		mask.Add<AudioSource>();
		var gun = mask.Add<GunGasMask>(m => { m.gasmaksGui = mask.Add<Image>(); m.flashLight = Child(mask, "Flashlight"); });
		var status = player.GetComponent<MainStatus>();
		Scene.Play();
		Walk(10);
		Assert.True(GameManager.gasdamage);
		// Entering the gas costs 5 at once and another 5 by 2.1 s.
		Assert.Equal(95, status.health);
		Host.Seconds(2.1f);
		Assert.Equal(90, status.health);
		// Fire1 puts the mask on, showing its GUI and flashlight. No more damage follows in four
		// seconds.
		Host.Press("Fire1");
		Host.Frames(1);
		Host.Release("Fire1");
		Host.Frames(1);
		Assert.True(GameManager.gasMasked && gun.gasmaksGui.enabled && gun.flashLight.activeSelf);
		Host.Seconds(4);
		Assert.Equal(90, status.health);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Airlock_button_runs_its_gas_sequence_each_way_and_comes_back_to_its_start_material()
	{
		Level();
		var start = new Material((Shader)null) { name = "start" };
		var pressed = new Material((Shader)null);
		var redLight = new GameObject("RedLight");
		redLight.SetActive(false);
		var button = Scene.Obj("Button", new Vector3(1, 0, 0)).Add<buttonGassSchleuse>(b =>
		{
			b.targetA = new GameObject("Vent").AddComponent<TriggerStarter>().gameObject;
			b.targetB = new GameObject("Door").AddComponent<TriggerStarter>().gameObject;
			b.redlite = redLight;
			b.newMaterial = pressed;
		});
		var look = button.gameObject.Add<MeshRenderer>(r => r.material = start);
		Scene.Play();
		Host.Press("interact");
		Host.Frames(1);
		Host.Release("interact");
		// The press swaps in the pressed material at once.
		Assert.Same(pressed, look.sharedMaterial);
		Host.Seconds(6.1f);
		// After about six seconds the gas is on, the red light is on and targetA is triggered. The
		// button's material is back to the start one.
		Assert.True(GameManager.gasdamage && redLight.activeSelf && button.targetA.GetComponent<TriggerStarter>().trigger);
		Assert.Equal("start", look.sharedMaterial.name);
		Host.Press("interact");
		Host.Frames(1);
		Host.Release("interact");
		Host.Seconds(6.1f);
		// The second press runs the reverse sequence. Gas and light end off and the button is no
		// longer in use.
		Assert.False(GameManager.gasdamage || redLight.activeSelf || button.inUse);
		Assert.Equal("start", look.sharedMaterial.name);
	}

	[Fact]
	public void Debug_tools_reset_prefs_add_stars_give_health_and_guns_teleport_and_slow_time()
	{
		Level();
		gc.DebugMode = true;
		PlayerPrefs.SetInt("StarsCollected", 9);
		var debug = Scene.Obj("Debug");
		Child(debug, "Buttons").SetActive(false);
		var buttons = debug.Add<DebugButtons>(b => b.Set("gc", gc));
		var holder = Scene.Obj("Gunholder");
		holder.Add<Animator>();
		holder.Add<AudioSource>();
		// Each call makes eight new children with images, so guns and gun sprites are separate
		// sets.
		GameObject[] Slots() => Enumerable.Range(0, 8).Select(i => { var s = Child(holder, "Slot"); s.AddComponent<Image>(); return s; }).ToArray();
		var guns = holder.Add<ManagerGunsRedux>(m => { m.guns = Slots(); m.gunSprites = Slots(); m.gotWeapon = new bool[8]; });
		player.Add<debugTeleport>(t => t.pos1 = Scene.Obj("Pad", new Vector3(0, 0, 70)).transform);
		debug.Add<LetsGoPlaces>(l => l.spawnpoints = Enumerable.Range(0, 5).Select(i => Scene.Obj("Spawn", new Vector3(0, i, 90)).transform).ToArray());
		debug.Add<debugGiveMeStuff>();
		debug.Add<slowmo>();
		Scene.Play();
		// DebugMode reveals the hidden Buttons child on play.
		Assert.True(debug.transform.GetChild(0).gameObject.activeSelf);
		PlayerPrefs.SetString("Level0", "#0000000");
		buttons.DeleteAllPrefs();
		Assert.Equal("00000000", PlayerPrefs.GetString("Level0"));
		// The -1 default shows that the key was written as 0, not left missing.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock0", -1));
		buttons.AddStar();
		// DeleteAllPrefs wiped the 9 set earlier, so one AddStar gives 1.
		Assert.Equal(1, PlayerPrefs.GetInt("StarsCollected"));
		Host.Seconds(1);
		buttons.RefreshUI(lm.gameObject);
		// RefreshUI restarts the level timer.
		Assert.Equal(0, gc.timeSinceLevelStarted);
		Tap(KeyCode.F3);
		Host.Press(KeyCode.LeftControl);
		Tap(KeyCode.H);
		Tap(KeyCode.L);
		Host.Release(KeyCode.LeftControl);
		Host.Seconds(1);
		// These key taps give 150 health and every gun, with gun 7 active.
		Assert.Equal(150, player.GetComponent<MainStatus>().health);
		Assert.DoesNotContain(false, guns.gotWeapon);
		Assert.Equal(7, guns.gunActive);
		Tap(KeyCode.F9);
		Assert.Equal(new Vector3(0, 0, 70), player.transform.position);
		Tap(KeyCode.F6);
		// The spawnpoints are at y 0 to 4, and this key lands on the one at y 2.
		Assert.Equal(new Vector3(0, 2, 90), player.transform.position);
		Tap(KeyCode.F2);
		Assert.True(GameManager.gasdamage);
		Tap(KeyCode.Alpha1);
		Assert.Equal(0.2f, Time.timeScale);
		// 0.004 is 0.2 times Unity's default 0.02 fixed step.
		Assert.Equal(0.004f, Time.fixedDeltaTime, 5);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Pause_freezes_time_and_the_pause_screen_shows_the_levels_own_found_over_total_time_score_and_stars()
	{
		Level();
		for (int x = 10; x <= 30; x += 10) Zone<HealthPickupRedux>(x);
		Scene.Play();
		player.GetComponent<MainStatus>().health = 50;
		Walk(10);
		Walk(20);
		Walk(50);
		int score = GameManager.score;

		Level();
		// These ten seconds pass before Play, and the pause screen's time leaves them out, showing
		// ":2".
		Host.Seconds(10);
		Zone<HealthPickupRedux>(10).SetActive(true);
		Zone<HealthPickupRedux>(20);
		Scene.Obj("CameraExit");
		Scene.Obj("Bot").Add<HealthEnemy>(e => e.health = 0);
		var hud = Scene.Obj("Hud");
		var paused = hud.Add<CanvasLevelPaused>(c => { c.pauseMenu = hud.Add<Canvas>(); c.ingameGui = Child(hud, "Gui").AddComponent<Canvas>(); });
		foreach (var f in new[] { "GuiEnemies", "GuiPickups", "GuiTreasure", "GuiTime", "GuiScore" }) paused.Set(f, Label(hud));
		foreach (var f in new[] { "RewardPic1", "RewardPic2", "RewardPic5" }) paused.Set(f, Child(hud, "Star").AddComponent<Image>());
		var saved = Scene.Obj("Score").Add<DisplayScorePprefs>(d => d.scoreText = Label(d.gameObject));
		Scene.Play();
		player.GetComponent<MainStatus>().health = 50;
		Walk(10);
		Host.Seconds(2);
		// Start opens the escape panel and freezes time. A second Start closes it and restores
		// time.
		Host.Press("Start");
		Host.Frames(1);
		Host.Release("Start");
		Assert.True(lm.escapePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Seconds(1);
		Host.Press("Start");
		Host.Frames(1);
		Assert.False(lm.escapePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Escape opens the pause canvas and hides the in-game one.
		Tap(KeyCode.Escape);
		Assert.True(paused.pauseMenu.enabled);
		Assert.False(paused.ingameGui.enabled);
		// One of one enemy and one of two pickups found. The score is 21 above the baseline.
		Assert.Equal(new[] { "1/1", "1/2", ":2", ":" + (score + 21) }, new[] { paused.GuiEnemies, paused.GuiPickups, paused.GuiTime, paused.GuiScore }.Select(t => t.text));
		Assert.Equal(new[] { true, false, true }, new[] { paused.RewardPic1, paused.RewardPic2, paused.RewardPic5 }.Select(i => i.enabled));
		Host.Frames(1);
		// The saved score display shows the same total a frame later.
		Assert.Equal("Score: " + (score + 21), saved.scoreText.text);
		Assert.Empty(Host.Errors);
	}
}
