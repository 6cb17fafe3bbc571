/*
 * Checks the player movement, camera, weapon, step-sound and health scripts. A tagged player is
 * placed at (0, 1, 0), sometimes above a floor, and driven with axes, keys and buttons through
 * Host. The asserts cover positions, velocities, animation state, object activity and the static
 * GameManager and ManagerAudio fields. Each test starts with Scene.Fresh and sets the statics it
 * depends on itself, because static fields keep their values from one test to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
	static GameObject Player() => Scene.Obj("player", new Vector3(0, 1, 0), tag: "Player");

	/// <summary>
	/// A 100 by 10 by 100 box centred at y = -5 has its top face at y = 0, one unit below the
	/// player.
	/// </summary>
	static void Floor() => Scene.Obj("floor", new Vector3(0, -5, 0)).Add<BoxCollider>().transform.localScale = new Vector3(100, 10, 100);

	/// <summary>
	/// Creates the object inactive so a test can see a script switch it on.
	/// </summary>
	static GameObject Off(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	[Fact]
	public void SimpleWASD_turns_with_the_mouse_walks_runs_freezes_and_saves_the_mouse_speed()
	{
		Scene.Fresh();
		GameManager.playerAlive = true;
		Floor();
		var gun = Scene.Obj("gun");
		var walker = Player().Add<SimpleWASD>(w => w.Gunholder = gun);
		// Eighteen frames of Mouse X turn the walker so that walking forward moves it along +x.
		Host.Axis("Mouse X", 1);
		Scene.Play(18);
		Host.Axis("Mouse X", 0);
		Host.Axis("Vertical", 1);
		Host.Frames(10);
		// Ten walking frames of 0.12 each give x = 1.2.
		Assert.Equal(new Vector3(1.2f, 1, 0), walker.transform.position);
		Host.Press("run");
		Host.Frames(10);
		// After Run is pressed, the first frame still moves 0.12 and the next nine move 0.192
		// each: 1.2 + 0.12 + 1.728 = 3.048.
		Assert.Equal(1.2f + 0.12f + 9 * 0.192f, walker.transform.position.x, 3);
		Host.Press("Start");
		Host.Frames(5);
		// Start freezes movement, so x stays at 3.048 over five frames with Vertical still held,
		// and the gun is hidden.
		Assert.Equal(3.048f, walker.transform.position.x, 3);
		Assert.False(gun.activeSelf);
		walker.SetMouseH(2.5f);
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("ppMouse"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CharacterControls_walks_jumps_only_when_grounded_and_blocks_in_the_air()
	{
		Scene.Fresh();
		Floor();
		var p = Player();
		var anim = p.Add<Animation>();
		// The Rigidbody is read back after adding CharacterControls, since none is added here.
		var body = p.Add<CharacterControls>().GetComponent<Rigidbody>();
		Host.Axis("Vertical", 1);
		Scene.Play(5);
		// Holding Vertical gives a forward speed of 10 and plays walk at speed 2.
		Assert.Equal(10, body.velocity.z, 3);
		Assert.Equal(("walk", 2f), (anim.playing, anim["walk"].speed));
		Host.Press("Jump");
		Host.Press(KeyCode.Mouse0);
		Host.Frames(3);
		// √40 is about 6.325, so three frames after the grounded jump the upward speed is expected
		// near 5.725, while block plays in the air.
		Assert.Equal(Mathf.Sqrt(40) - 0.6f, body.velocity.y, 3);
		Assert.Equal("block", anim.playing);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void newRbController_pushes_its_body_with_the_axes_and_not_without_them()
	{
		Scene.Fresh();
		var body = Scene.Obj("ball").Add<Rigidbody>(r => r.useGravity = false);
		body.gameObject.Add<newRbController>();
		Scene.Play(5);
		Assert.Equal(Vector3.zero, body.velocity);
		Host.Axis("Vertical", 1);
		Host.Frames(5);
		// 4 × 12 × 0.02 × 0.02 = 0.0192, along x even though Vertical is the axis driven.
		Assert.Equal(new Vector3(4 * 12 * 0.02f * 0.02f, 0, 0), body.velocity);
	}

	[Fact]
	public void Headbob_bobs_around_its_midpoint_while_moving_and_settles_when_still()
	{
		Scene.Fresh();
		var cam = Scene.Obj("cam").Add<headbobneu>(h => h.midpoint = 1.8f).transform;
		Scene.Play(3);
		Assert.Equal(1.8f, cam.localPosition.y);
		Host.Axis("Horizontal", 1);
		// Records the camera height after each of 50 steps while moving sideways.
		var heights = Enumerable.Range(0, 50).Select(i => { Host.Step(); return cam.localPosition.y; }).ToList();
		// The bob swings 0.02 either side of the 1.8 midpoint.
		Assert.Equal(1.82f, heights.Max(), 3);
		Assert.Equal(1.78f, heights.Min(), 3);
		Host.Axis("Horizontal", 0);
		// A single still frame returns the height straight to the midpoint.
		Host.Frames(1);
		Assert.Equal(1.8f, cam.localPosition.y);
	}

	[Fact]
	public void Visor_tilts_with_G_and_T_and_the_gun_pitches_with_Mouse_Y_within_their_limits()
	{
		Scene.Fresh();
		var visor = Scene.Obj("visor").Add<VisorMousewheel>();
		var gun = Scene.Obj("gun").Add<MouseRaiseGun>().transform;
		Host.Press(KeyCode.G);
		Host.Axis("Mouse Y", 1);
		// Sixty frames with G held and Mouse Y up drive both to their limits: the visor to 360 and
		// the gun's x angle to 280, which is -80 wrapped.
		Scene.Play(60);
		Assert.Equal(360f, visor.visor);
		Assert.Equal(280, gun.localEulerAngles.x, 2);
		Host.Release(KeyCode.G);
		Host.Press(KeyCode.T);
		Host.Axis("Mouse Y", -1);
		// With T held and Mouse Y down for 80 frames, the visor stops at 300 and the gun at 30.
		Host.Frames(80);
		Assert.Equal(300f, visor.visor);
		Assert.Equal(300, visor.transform.localEulerAngles.x, 2);
		Assert.Equal(30, gun.localEulerAngles.x, 2);
	}

	[Fact]
	public void Walker_turns_and_walks_with_the_axes_and_plays_its_walk_at_their_speed()
	{
		Scene.Fresh();
		Floor();
		var p = Player();
		p.Add<CharacterController>();
		var anim = p.Add<Animation>();
		p.Add<AnimTestPlay>();
		p.Add<AiWallAvoider>();
		Host.Axis("Horizontal", 1);
		Scene.Play(30);
		Host.Axis("Horizontal", 0);
		Host.Axis("Vertical", -0.5f);
		Host.Frames(10);
		// Reversing at half input for ten frames after the turn moves the walker to x = -0.3 and
		// plays walk looped at speed -1.
		Assert.Equal(new Vector3(-0.3f, 1, 0), p.transform.position);
		Assert.Equal(("walk", WrapMode.Loop, -1f), (anim.playing, anim.wrapMode, anim["walk"].speed));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlayerFightControlls_switches_shield_gun_and_sword_with_its_keys_but_not_while_walking()
	{
		Scene.Fresh();
		var f = Scene.Obj("fighter");
		var anim = f.Add<Animation>();
		var fight = f.Add<PlayerFightControlls>(c => { c.shield = Scene.Obj("shield"); c.gun = Scene.Obj("gun"); c.sword = Scene.Obj("sword"); c.bullet = Scene.Prefab("bullet"); c.shell = Scene.Prefab("shell"); c.auswurf = c.gun.transform; c.ammo = 1; });
		Scene.Play(1);
		Assert.False(fight.shield.activeSelf || fight.gun.activeSelf || fight.sword.activeSelf);
		Host.Press(KeyCode.Q);
		Host.Frames(1);
		Assert.True(fight.shield.activeSelf);
		Assert.Equal("block", anim.playing);
		Host.Release(KeyCode.Q);
		Host.Press(KeyCode.E);
		Host.Frames(1);
		Assert.False(fight.shield.activeSelf);
		Assert.True(fight.gun.activeSelf);
		Host.Release(KeyCode.E);
		// With the gun out, the left button fires the single round, spawning a bullet and a shell
		// and leaving ammo at 0. The gun is then put away and the sword drawn.
		Host.Press(KeyCode.Mouse0);
		Host.Frames(1);
		Assert.False(fight.gun.activeSelf);
		Assert.Equal(0, fight.ammo);
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
		Assert.NotNull(GameObject.Find("shell(Clone)"));
		Assert.True(fight.sword.activeSelf);
		Host.Release(KeyCode.Mouse0);
		Host.Frames(1);
		// E shows the gun while held and hides it one frame after release.
		Host.Press(KeyCode.E);
		Host.Frames(1);
		Assert.True(fight.gun.activeSelf);
		Host.Release(KeyCode.E);
		Host.Frames(1);
		Assert.False(fight.gun.activeSelf);
		// While W is held, Q no longer brings up the shield.
		Host.Press(KeyCode.W);
		Host.Frames(1);
		Host.Press(KeyCode.Q);
		Host.Frames(1);
		Assert.False(fight.sword.activeSelf || fight.shield.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Steps_sound_at_the_walk_rate_on_any_axes_at_the_run_rate_with_Shift_and_not_when_still()
	{
		Scene.Fresh();
		var feet = Scene.Obj("player").Add<AudioSource>();
		var steps = new[] { new AudioClip(), new AudioClip() };
		feet.gameObject.Add<StepSoundsSimple>(s => s.audSteps = steps);
		Scene.Play(50);
		Assert.Empty(feet.oneShots);
		Host.Axis("Horizontal", -1);
		Host.Axis("Vertical", 1);
		// Walking plays a step every half second, giving three in 1.5 seconds on diagonal axes.
		Host.Seconds(1.5f);
		Assert.Equal(3, feet.oneShots.Count);
		Host.Axis("Horizontal", 0);
		Host.Axis("Vertical", 0);
		// Shift alone, with no axis held, adds no steps.
		Host.Press(KeyCode.LeftShift);
		Host.Seconds(1);
		Assert.Equal(3, feet.oneShots.Count);
		Host.Axis("Vertical", 1);
		// Running with Shift plays three steps in one second, one every third of a second.
		Host.Seconds(1);
		Assert.Equal(6, feet.oneShots.Count);
		Assert.All(feet.oneShots, c => Assert.Contains(c, steps));
	}

	[Fact]
	public void HealthPlayerRedux_flashes_and_shakes_when_hurt_dies_at_zero_and_flashes_again_after()
	{
		Scene.Fresh();
		GameManager.playerAlive = true;
		// actionlevel starts at 0, so the 3 asserted after the hit comes from this test.
		ManagerAudio.actionlevel = 0;
		var cam = Scene.Obj("cam").Add<EZCameraShake.CameraShaker>().transform;
		var flash = Off("flash");
		var p = Player();
		var aud = p.Add<AudioSource>();
		var dying = new AudioClip();
		var h = p.Add<HealthPlayerRedux>(r => { r.gotHurtFlash = flash; r.audSteps = new[] { new AudioClip() }; r.auddying = dying; });
		Scene.Play(1);
		// Dropping health to 70 flashes and shakes the camera, and both clear within a second.
		h.health = 70;
		Host.Frames(2);
		Assert.True(flash.activeSelf);
		Assert.NotEqual(Vector3.zero, cam.localPosition);
		Host.Seconds(1);
		Assert.False(flash.activeSelf);
		Assert.Equal(Vector3.zero, cam.localPosition);
		Assert.Equal(3f, ManagerAudio.actionlevel);
		// Raising health to 100 first makes the next drop to 90 count as a new hit.
		h.health = 100;
		Host.Frames(1);
		h.health = 90;
		Host.Frames(1);
		Assert.True(flash.activeSelf);
		// At zero the player is marked dead, health is refilled to 100, and the dying clip is the
		// last one-shot.
		h.health = 0;
		Host.Frames(1);
		Assert.False(GameManager.playerAlive);
		Assert.Equal(100f, h.health);
		Assert.Equal(dying, aud.oneShots.Last());
		h.health = 90;
		Host.Frames(1);
		Assert.True(flash.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HealthPlayer_flashes_when_hurt_dies_into_gibs_and_the_exit_camera_and_flashes_again_once_revived()
	{
		Scene.Fresh();
		GameManager.playerAlive = true;
		var flash = Off("flash");
		var exit = Off("exit");
		var gui = Scene.Obj("hud").Add<Text>();
		var p = Player();
		var h = p.Add<HealthPlayer>(c => { c.gotHurtFlash = flash; c.newCamera = exit; c.gibbs = Scene.Prefab("gibs"); c.healthGui = gui; });
		Scene.Play(1);
		h.health = 40;
		Host.Frames(1);
		Assert.True(flash.activeSelf);
		Assert.Equal("Health: 40", gui.text);
		Host.Seconds(1);
		Assert.False(flash.activeSelf);
		h.health = 100;
		Host.Frames(1);
		h.health = 90;
		Host.Frames(1);
		Assert.True(flash.activeSelf);
		// Death hides the player and the flash, shows the exit camera and spawns gibs at the
		// player's position.
		h.health = 0;
		Host.Frames(1);
		Assert.False(GameManager.playerAlive || p.activeSelf || flash.activeSelf);
		Assert.True(exit.activeSelf);
		Assert.Equal(p.transform.position, GameObject.Find("gibs(Clone)").transform.position);
		// Reactivating the player is enough for the next hit to flash again.
		p.SetActive(true);
		h.health = 70;
		Host.Frames(1);
		Assert.True(flash.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlayerLooseHead_drops_the_head_and_a_life_respawns_at_the_checkpoint_on_Submit_until_no_lives_are_left()
	{
		Scene.Fresh();
		GameManager.playerAlive = true;
		GameManager.levelComplete = false;
		// Two lives allow one respawn before game over.
		GameManager.playerLives = 2;
		var gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>() };
		var tab = Scene.Obj("tab");
		var over = Off("over");
		Scene.Obj("level").Add<LevelManager>(m => { m.gc = gc; m.currentLevel = gc.levels[0]; m.tabPanel = tab; m.escapePanel = Scene.Obj("esc"); m.levelName = Scene.Obj("name"); m.gameOver = over; });
		var loader = Scene.Obj("loader");
		var loading = Scene.Obj("loading", parent: loader.transform);
		loader.Add<SceneSwitchController>(s => { s.progressText = loading.Add<Text>(); s.LoadingBar = loading.Add<Image>(); });
		Scene.Obj("cam").Add<EZCameraShake.CameraShaker>();
		var p = Player();
		var head = Scene.Obj("head", new Vector3(0, 0.8f, 0), p.transform);
		head.Add<CapsuleCollider>(c => c.enabled = false);
		var guns = Scene.Obj("guns", parent: p.transform);
		p.Add<CharacterController>();
		p.Add<AudioSource>();
		var h = p.Add<HealthPlayerRedux>(r => { r.gotHurtFlash = Off("flash"); r.audSteps = new[] { new AudioClip() }; });
		p.Add<PlayerLooseHead>(l => { l.playerHead = head; l.Gunholder = guns; });
		var checkpoint = Scene.Obj("checkpoint", new Vector3(10, 1, 0));
		checkpoint.Add<BoxCollider>(c => c.isTrigger = true);
		checkpoint.Add<triggerRespawnPoint>(t => t.RespawnPoint = checkpoint.transform);
		Scene.Play(1);
		// One frame at (10, 1, 0) inside the checkpoint trigger records it as the respawn point.
		// The player is then moved to (5, 1, 0) so the respawn move can be seen.
		p.transform.position = new Vector3(10, 1, 0);
		Host.Frames(1);
		p.transform.position = new Vector3(5, 1, 0);
		h.health = 0;
		// The first death costs a life (2 to 1), opens the tab panel, hides the guns, and detaches
		// the head with a Rigidbody added.
		Host.Frames(1);
		Assert.Equal(1, GameManager.playerLives);
		Assert.True(tab.activeSelf);
		Assert.False(guns.activeSelf);
		Assert.Null(head.transform.parent);
		Assert.NotNull(head.GetComponent<Rigidbody>());
		// Submit respawns the player at the checkpoint with the head reattached and health back at
		// 100.
		Host.Press("Submit");
		Host.Frames(1);
		Assert.True(GameManager.playerAlive && guns.activeSelf);
		Assert.False(tab.activeSelf);
		Assert.Equal(new Vector3(10, 1, 0), p.transform.position);
		Assert.Equal(p.transform, head.transform.parent);
		Assert.Equal(100f, h.health);
		// Releasing Submit makes the next press count as new input.
		Host.Release("Submit");
		h.health = 0;
		// With one life left, this death shows the game-over panel, and Submit then leads to
		// "02MainMenu" after four frames.
		Host.Frames(1);
		Assert.True(over.activeSelf);
		Host.Press("Submit");
		Host.Frames(4);
		Assert.False(GameManager.playerAlive);
		Assert.Equal("02MainMenu", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Health_displays_show_MainStatus_health_the_shared_bar_and_their_own_value_and_death_text()
	{
		Scene.Fresh();
		var p = Player();
		p.Add<BoxCollider>();
		var status = p.Add<MainStatus>(m => m.health = 65);
		var simple = p.Add<HealthSimple>();
		var barHud = Scene.Obj("barHud").Add<GUIText>();
		var bar = Scene.Obj("bar").Add<MeshRenderer>(r => r.material = new Material((Shader)null));
		bar.gameObject.Add<healthbar>(b => b.myhud = barHud);
		var hud = Scene.Obj("hud").Add<GUIText>();
		var head = Scene.Obj("head", parent: p.transform);
		var own = p.Add<health>(x => { x.myGuiText = hud; x.myHead = head; });
		// The missile starts three units ahead and flies at 10 per second toward the player. It
		// hits after about 0.3 seconds, within the half second waited below.
		var shot = Scene.Obj("Missile", new Vector3(0, 1, 3));
		shot.Add<SphereCollider>();
		shot.Add<Rigidbody>(r => { r.useGravity = false; r.velocity = Vector3.forward * -10; });
		shot.Add<missile>(m => m.damage = 3);
		Scene.Play(1);
		Assert.Equal(65f, simple.myHealth);
		// The bar offset follows the displayed health divided by ten: 10 gives 1, and after the
		// missile's 3 damage, 7 gives 0.7.
		Assert.Equal(1f, bar.material.mainTextureOffset.y);
		Assert.Equal(("Health: 10", "Health: 10"), (barHud.text, hud.text));
		// MainStatus drops to 20, but both HUD texts show the other health value, so only the
		// missile changes them.
		status.health = 20;
		Host.Seconds(0.5f);
		Assert.Equal(20f, simple.myHealth);
		Assert.Equal(0.7f, bar.material.mainTextureOffset.y);
		Assert.Equal(("Health: 7", "Health: 7"), (barHud.text, hud.text));
		// Zero health shows the death text and destroys the player, whose Unity bool conversion
		// then reads false. The head is left unparented.
		own.myHealth = 0;
		Host.Frames(1);
		Assert.Equal("Oh No! Press Space to return.", hud.text);
		Assert.False(p);
		Assert.Null(head.transform.parent);
		Assert.Empty(Host.Errors);
	}
}
