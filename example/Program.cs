/*
 * Drives the game's own components without scene files: it builds GameObject trees by hand, fills
 * in the references an editor would set, activates them and plays scripted frames and input
 * through Host. Make creates each root inactive, so nothing awakens while a tree is being wired.
 * Wake then activates the roots, and every component in each tree awakens. The boot part steps
 * frames until the scene manager reports the main menu. The level part fires once, holds the
 * Horizontal axis and presses Submit, printing ammo, health, kills, timing and saved prefs after
 * each phase.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the objects that the boot scene and one small level would hold from the game's
/// own classes, plays them with scripted input and prints what the game computed.
/// </summary>
static class Program
{
	static void Main()
	{
		var gc = ScriptableObject.CreateInstance<GameController>();
		// Two level assets are made, and the level built below plays the first one, gc.levels[0].
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>(), ScriptableObject.CreateInstance<LevelObject>() };

		// Boot scene: InitGame and the loading screen.
		var loader = Make("SceneSwitch");
		var sw = LoadingScreen(loader);
		var init = Make("Init");
		// The lookup passes NonPublic and Instance only, so it finds gc only as a non-public
		// instance field. The value is stored while the Init root is still inactive, so InitGame
		// already holds it when Wake triggers its Awake.
		typeof(InitGame).GetField("gc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(init.AddComponent<InitGame>(), gc);
		// The loader is listed first, so its components awaken before those of Init.
		Wake(loader, init);
		// Each Step is one 0.02 s frame. The progress text is printed every frame until the active
		// scene reports the main menu's name.
		while (SceneManager.GetActiveScene().name != "02MainMenu")
		{
			Host.Step();
			Console.WriteLine("loading: " + sw.progressText.text);
		}
		Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Level0 = " + PlayerPrefs.GetString("Level0") + ", StarsCollected = " + PlayerPrefs.GetInt("StarsCollected"));

		// One small level: managers, the player with a spread pistol, one enemy and the exit.
		var level = Make("Level");
		// The level gets its own loading screen under its root. The returned controller is not
		// kept here.
		LoadingScreen(Make("SceneSwitch", level));
		Make("GameManager", level).AddComponent<GameManager>().infoHolder = Make("Info", level).AddComponent<Text>();
		var lm = Make("LevelManager", level).AddComponent<LevelManager>();
		lm.gc = gc;
		lm.currentLevel = gc.levels[0];
		lm.tabPanel = Make("TabPanel", level);
		lm.levelName = Make("LevelName", level);
		lm.gameOver = Make("GameOver", level);
		lm.levelCompleted = Make("LevelCompleted", level);
		lm.escapePanel = Make("EscapePanel", level);
		// The box is 40 by 1 by 40 and centred at y = -0.5, so its top face lies at y = 0, under
		// the player placed at y = 1.
		Make("Floor", level, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);

		var player = Make("player", level, new Vector3(0, 1, 0));
		player.tag = "Player";
		var health = player.AddComponent<HealthPlayerRedux>();
		health.gotHurtFlash = Make("HurtFlash", player);
		health.audSteps = new[] { new AudioClip() };
		var walk = player.AddComponent<SimpleWASD>();
		var cam = Make("Camera", player, new Vector3(0, 0.6f, 0));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<EZCameraShake.CameraShaker>();
		// Children made with a parent stay active themselves, but they count as active in the
		// hierarchy only once their root is woken.
		var rack = Make("Gunholder", cam);
		walk.Gunholder = rack;
		rack.AddComponent<AudioSource>();
		rack.AddComponent<Animator>();
		rack.AddComponent<ManagerAmmoRedux>();
		var guns = rack.AddComponent<ManagerGunsRedux>();
		var pistol = Make("Pistol", rack, new Vector3(0.3f, -0.2f, 0.5f));
		guns.guns = new[] { pistol };
		guns.gotWeapon = new[] { true };
		guns.gunSprites = new[] { Make("PistolIcon", level) };
		guns.gunSprites[0].AddComponent<Image>();
		pistol.AddComponent<AudioSource>();
		var gun = pistol.AddComponent<GunPistolAutoSpread>();
		gun.useAmmo = true;
		gun.PlayerFront = gun.bulletStart = Make("BulletStart", pistol, new Vector3(0, 0, 0.5f)).transform;
		gun.muzzle = Make("Muzzle", pistol);
		gun.ammoGui = Make("AmmoText", level).AddComponent<Text>();
		// Prefab takes the bullet out of the scene, so the components added to it below are not
		// awakened and it is never updated. bullet and bulletField refer to the same prefab.
		gun.bullet = gun.bulletField = Host.Prefab(Make("Bullet"));
		var bullet = gun.bullet.AddComponent<ProjectileRedux>();
		bullet.speed = 40;
		bullet.blood = Host.Prefab(Make("Blood"));
		bullet.sparks = Host.Prefab(Make("Sparks"));
		gun.bullet.AddComponent<SphereCollider>().radius = 0.1f;
		gun.bullet.AddComponent<Rigidbody>().isKinematic = true;

		var enemy = Make("Walker", level, new Vector3(0, 1, 10));
		enemy.layer = 10;
		var bot = enemy.AddComponent<EnemyWalkerBot>();
		enemy.AddComponent<CharacterController>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AudioSource>();
		bot.health = 10;
		bot.firehole = Make("Firehole", enemy, new Vector3(0, 0.5f, -0.7f)).transform;
		bot.soundWalking = Make("Steps", enemy);
		// One prefab serves as both gibbs and missile.
		bot.gibbs = bot.missile = Host.Prefab(Make("Gibs"));

		var exit = Make("Exit", level, new Vector3(6, 1, 0));
		exit.AddComponent<CollideExit>();
		exit.AddComponent<BoxCollider>().isTrigger = true;

		Wake(level);
		// Two 0.02 s frames run Start and the first updates of every woken component before the
		// starting values are read.
		Host.Frames(2);
		Console.WriteLine("level started: " + gc.currentLevelIndex + ", ammo " + ManagerAmmoRedux.ammo + ", enemy health " + bot.health);

		// Fire2 is held for exactly one Step. Its down state is cleared at the end of that frame,
		// so a button-down check sees it only once. Seconds(1) then runs ceil(1 / 0.02) = 50 more
		// frames.
		Host.Press("Fire2");
		Host.Step();
		Host.Release("Fire2");
		Host.Seconds(1);
		// A destroyed Unity object converts to false, so this test reports whether the enemy
		// GameObject still exists.
		Console.WriteLine("burst fired: ammo " + ManagerAmmoRedux.ammo + ", enemy health " + bot.health + ", enemy " + (enemy ? "alive" : "dead") + ", kills " + gc.killCount);

		// The axis stays at 1 for 2 s, which is 100 frames, and is then set back to 0. The exit
		// sits 6 units along x from the player's start.
		Host.Axis("Horizontal", 1);
		Host.Seconds(2);
		Host.Axis("Horizontal", 0);
		Console.WriteLine("walked to the exit: level completed " + lm.levelCompleted.activeSelf + ", time " + gc.timeSinceLevelStarted.ToString("F2") + " s");

		// Submit is pressed and never released. Button-down therefore reports it only in the first
		// of the four frames, while GetButton stays true throughout.
		Host.Press("Submit");
		Host.Frames(4);
		Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("Level0 = " + PlayerPrefs.GetString("Level0") + ", StarsCollected = " + PlayerPrefs.GetInt("StarsCollected"));
	}

	/// <summary>
	/// Only roots start inactive. SetParent with false keeps local values instead of the world
	/// position, and a null parent leaves the object at the top level.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, Vector3 position = default)
	{
		var g = new GameObject(name);
		if (parent == null) g.SetActive(false);
		g.transform.SetParent(parent?.transform, false);
		g.transform.localPosition = position;
		return g;
	}

	static SceneSwitchController LoadingScreen(GameObject g)
	{
		var overlay = Make("Loading", g);
		var sw = g.AddComponent<SceneSwitchController>();
		sw.progressText = overlay.AddComponent<Text>();
		sw.LoadingBar = overlay.AddComponent<Image>();
		return sw;
	}

	/// <summary>
	/// Activating a root awakens the components of its whole tree, one object after another in tree
	/// order.
	/// </summary>
	static void Wake(params GameObject[] roots)
	{
		foreach (var g in roots) g.SetActive(true);
	}
}
