/*
 * Tests the boss fight in pieces. Boss starts a fresh scene with the player 20 units off and a
 * boss that is not yet awake; Core adds a trigger shield and a core with one health point; Enter
 * and During call animator state behaviours directly with a default state info and layer 0.
 * Spawned copies are counted by tag, and the last two tests cover the cutscene bomb run and the
 * ending with its scene loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
	/// <summary>
	/// The tag equals the prefab name, so copies made from the prefab can be counted with Count
	/// under that same name.
	/// </summary>
	static GameObject Tagged(string tag) { var g = Scene.Prefab(tag); g.tag = tag; return g; }
	static GameObject Off(string name) { var g = new GameObject(name); g.SetActive(false); return g; }
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	/// <summary>
	/// Yaws are rounded to one decimal, so 7.4999 becomes Round(74.999) / 10 = 7.5, and the asserts
	/// compare exact values in the order FindGameObjectsWithTag returns them.
	/// </summary>
	static float[] Yaws(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(g => Mathf.Round(g.transform.eulerAngles.y * 10) / 10).ToArray();

	static EnemyBossAi Boss()
	{
		Scene.Fresh();
		Scene.Obj("Player", new Vector3(20, 0, 0), tag: "Player");
		var boss = Scene.Obj("Boss");
		boss.Add<Animator>(); boss.Add<NavMeshAgent>(); boss.Add<AudioSource>();
		return boss.Add<EnemyBossAi>(a => { a.damager = boss; a.noiser = Off("Noise"); a.bullet1 = Tagged("b1"); a.bullet2 = Tagged("b2"); a.firehole2 = boss.transform; });
	}

	static bossDmgReceiver Core(EnemyBossAi ai)
	{
		var shield = Scene.Obj("Shield", parent: ai.transform);
		shield.Add<SphereCollider>(c => c.isTrigger = true); shield.Add<Renderer>(r => r.enabled = false); shield.Add<AudioSource>(); shield.Add<bossShield>();
		// The core replaces the boss as damager and starts with its collider off, behind a trigger
		// shield whose renderer is hidden.
		var core = ai.damager = Scene.Obj("Core", parent: ai.transform, layer: 10);
		core.Add<BoxCollider>(c => c.enabled = false); core.Add<AudioSource>();
		return core.Add<bossDmgReceiver>(r => { r.health = 1; r.bosshealth = core.Add<Text>(); r.radarPos = Enumerable.Repeat(core.transform, 4).ToArray(); r.radarSpawn = Tagged("radar"); r.shieldEffeckt = shield; r.shieldSparks = Tagged("sparks"); r.gibbs = Tagged("gibs"); });
	}

	static T Enter<T>(Animator anim, System.Action<T> wire = null) where T : StateMachineBehaviour
	{
		var state = ScriptableObject.CreateInstance<T>();
		wire?.Invoke(state);
		state.OnStateEnter(anim, default, 0);
		return state;
	}

	static void During(StateMachineBehaviour state, Animator anim, int frames)
	{
		// Host.Step sits in the loop's iterator, so every OnStateUpdate call is followed by
		// exactly one step.
		for (int i = 0; i < frames; i++, Host.Step()) state.OnStateUpdate(anim, default, 0);
	}

	[Fact]
	public void Boss_wakes_is_hurt_only_while_the_radar_is_down_and_dies_into_gibs()
	{
		var ai = Boss();
		var anim = ai.GetComponent<Animator>();
		var core = Core(ai);
		var flash = core.shieldEffeckt.GetComponent<Renderer>();
		var shot = Scene.Obj("Shot");
		// This still, sticky shot with no gravity is the only damage in the test; the core is
		// expected to die from it once the radar is gone.
		shot.Add<Rigidbody>(r => r.useGravity = false); shot.Add<SphereCollider>(); shot.Add<Projectile>(p => { p.speed = 0; p.sticky = true; });
		Scene.Play(2);
		Assert.True(flash.enabled && !anim.GetBool("awake"));
		// Bringing the player to 4 units is expected to wake the boss within 0.3 s, switch the
		// noise on and the shield flash off, and leave health at 1 while the radar stands.
		ai.target.transform.position = new Vector3(0, 0, 4);
		Host.Seconds(0.3f);
		Assert.True(anim.GetBool("awake") && ai.noiser.activeSelf && !flash.enabled && core.health == 1);
		Object.Destroy(GameObject.FindWithTag("radar"));
		Host.Frames(2);
		Assert.True(!core.shieldEffeckt.activeSelf && core.bosshealth.text == "BOSS: 1");
		Host.Frames(2);
		// !core relies on Unity's Object-to-bool conversion, which is false once the object is
		// destroyed.
		Assert.True(!core && anim.GetBool("killed"));
		Enter<stBossDead>(anim, d => d.bossgibs = Tagged("bossgibs"));
		Host.Frames(1);
		Assert.False(ai);
		Assert.Equal(new[] { 1, 1 }, new[] { Count("gibs"), Count("bossgibs") });
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Shield_returns_once_five_seconds_after_the_radar_falls()
	{
		var core = Core(Boss());
		Scene.Play();
		Object.Destroy(GameObject.FindWithTag("radar"));
		// At 4.9 s after the radar falls the core's collider is still on; by 5.1 s the shield is
		// back with one new radar and one sparks effect.
		Host.Seconds(4.9f);
		Assert.True(core.coll.enabled);
		Host.Seconds(0.2f);
		Assert.True(core.shieldEffeckt.activeSelf && !core.coll.enabled && core.bosshealth.text == "BOSS: Super");
		Assert.Equal(new[] { 1, 1 }, new[] { Count("radar"), Count("sparks") });
	}

	[Fact]
	public void Boss_fires_its_patterns_and_the_test_rig_its_five_shots()
	{
		var ai = Boss();
		Scene.Obj("Rig").Add<testBossFire>(t => t.bullet = Tagged("rig"));
		Scene.Play();
		ai.SendMessage("FireMode1");
		ai.SendMessage("DoStuff");
		Host.Seconds(1.3f);
		// At 1.3 s FireMode1 has one b1 bullet out and DoStuff four b2; by 1.6 s the b1 pair sits
		// at yaws 0 and 7.5 and the b2 fan has five at 60-degree steps.
		Assert.Equal(new[] { 1, 4, 1 }, new[] { Count("b1"), Count("b2"), Count("rig") });
		Host.Seconds(0.3f);
		Assert.Equal(new[] { 0, 7.5f }, Yaws("b1"));
		Assert.Equal(new[] { 0f, 60, 120, 180, 240 }, Yaws("b2"));
		Host.Seconds(5.5f);
		Assert.Equal(new[] { 0, 7.5f, 0, 7.5f, 0 }, Yaws("rig"));
	}

	[Fact]
	public void Boss_states_follow_bomb_run_launch_the_arc_and_play_audio()
	{
		var ai = Boss();
		var anim = ai.GetComponent<Animator>();
		var agent = ai.GetComponent<NavMeshAgent>();
		var hole = Scene.Obj("Firehole", Vector3.up, ai.transform);
		var arc = hole.Add<ArcReactor_Launcher>();
		Scene.Play();
		var follow = Enter<stBossFollow>(anim);
		During(follow, anim, 50);
		Assert.InRange(anim.GetFloat("attaknr"), 1, 6);
		// After 50 follow frames the boss is expected at x 3.5, moving toward the player at x 20
		// and facing it at yaw 90, without attacking yet.
		Assert.Equal(3.5f, ai.transform.position.x, 1);
		Assert.Equal(90, ai.transform.eulerAngles.y, 1);
		Assert.False(anim.GetBool("goAttack"));
		During(follow, anim, 105);
		follow.OnStateExit(anim, default, 0);
		Assert.True(anim.GetBool("goAttack") && agent.isStopped);
		Enter<stBossBombRun>(anim);
		Assert.Equal(new Vector3(-333, 7, 105), agent.destination);
		var tesla = Enter<stBossTesla>(anim);
		// Entering the tesla state sets fire1, launches the arc once and points the fire hole
		// straight at the player.
		Assert.True(ai.fire1 && arc.launched == 1 && hole.transform.forward == (ai.target.transform.position - hole.transform.position).normalized);
		tesla.OnStateExit(anim, default, 0);
		Assert.False(ai.fire1);
		var play = Enter<stPlayAudio>(anim, p => p.noise = new AudioClip());
		Assert.Equal(play.noise, ai.GetComponent<AudioSource>().oneShots.Last());
	}

	[Fact]
	public void Cutscene_boss_wakes_with_its_sound_then_buzzes_and_drops_bombs()
	{
		Scene.Fresh();
		var player = Scene.Obj("Player", new Vector3(0, 0, 9), tag: "Player");
		var buzzer = Off("Buzzer");
		var run = Scene.Obj("Run");
		var anim = run.Add<Animator>();
		var aud = run.Add<AudioSource>(a => { a.clip = new AudioClip(); a.enabled = false; });
		run.Add<CutsceneBossRun>(c => { c.buzzer = buzzer; c.bomb = Tagged("bomb"); c.spawnpoint = run.transform; });
		Scene.Play(3);
		Assert.False(anim.GetBool("awake") || aud.isPlaying);
		player.transform.position = new Vector3(0, 0, 7);
		Host.Frames(1);
		Assert.True(anim.GetBool("awake") && aud.isPlaying);
		// Times add up from the wake: buzzer off at 3.9 s and on at 4.1 s, no bombs at 6.4 s,
		// three at 7.6 s, still three at 9.4 s, and six at 10.6 s.
		foreach (var (seconds, buzz, bombs) in new[] { (3.9f, false, 0), (0.2f, true, 0), (2.3f, true, 0), (1.2f, true, 3), (1.8f, true, 3), (1.2f, true, 6) })
		{
			Host.Seconds(seconds);
			Assert.Equal((buzz, bombs), (buzzer.activeSelf, Count("bomb")));
		}
	}

	[Fact]
	public void Ending_opens_the_door_plays_the_messages_and_loads_the_ending()
	{
		Scene.Fresh();
		// Seventeen null entries let index 16 pass the range check in SceneManager.Load, giving a
		// scene with a null name and build index 16; "ending" is not in the array, so loading it
		// by name gives index -1.
		Host.BuildScenes = new string[17];
		// Each load builds one new Exit object with CollisionLoadLevel and a trigger collider
		// after the old objects are destroyed.
		Host.OnLoadScene = s => new GameObject("Exit").AddComponent<CollisionLoadLevel>().gameObject.AddComponent<BoxCollider>().isTrigger = true;
		var boss = Scene.Obj("Boss");
		var door = Scene.Obj("Door").Add<BossExitDoor>(d => { d.theBoss = boss; d.sparkles = Off("Sparkles"); });
		var exit = Scene.Obj("Exit");
		exit.Add<BoxCollider>(c => c.isTrigger = true);
		var aud = exit.Add<AudioSource>();
		var ende = exit.Add<BossEnde>(b => { b.message1 = new AudioClip(); b.message2 = new AudioClip(); b.message3 = new AudioClip(); });
		var callers = Enumerable.Range(0, 5).Select(i => Scene.Obj("Caller").Add<CallEnding>(e => e.target = exit)).ToArray();
		var player = Scene.Obj("Player", new Vector3(0, 0, 10), tag: "Player").Add<CharacterController>();
		Scene.Play(2);
		Object.Destroy(boss);
		Host.Seconds(2.9f);
		Assert.True(door.sparkles.activeSelf && door);
		Host.Seconds(0.2f);
		Assert.False(door);
		player.transform.position = Vector3.zero;
		Host.Frames(2);
		for (int i = 0; i < 3; i++)
		{
			Object.Destroy(callers[i]);
			Host.Frames(2);
			Assert.Equal(new[] { ende.message1, ende.message2, ende.message3 }.Take(i + 1), aud.oneShots);
		}
		// Once all five callers are gone a load is expected, which destroys the old player; each
		// following step therefore adds a new one at the origin, inside the new Exit trigger, and
		// the capitalised and lower-case names are expected to lead to index 16 and the scene
		// named ending.
		Object.Destroy(callers[3]);
		Object.Destroy(callers[4]);
		Host.Frames(3);
		new GameObject("Player").AddComponent<CharacterController>();
		Host.Frames(2);
		Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
		new GameObject("player").AddComponent<CharacterController>();
		Host.Frames(2);
		Assert.Equal("ending", SceneManager.GetActiveScene().name);
		Assert.Empty(Host.Errors);
	}
}
