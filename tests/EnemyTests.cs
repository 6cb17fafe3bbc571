/*
 * Tests for enemies, turrets, traps, spawners, pools and the shooting range, all run in a shared
 * arena. Arena resets the static GameManager counters and the saved level string. It builds a
 * GameController holding one level plus a LevelManager pointing at it, a ground box and the
 * player, and stores the controller and player in fields the tests read. Thing creates objects
 * with components. Prop makes prefabs tagged with their own name, so Count can count the clones
 * spawned from them. Tests advance time and assert health, state enums, kill counts and saved
 * strings.
 */
using System;
using System.Linq;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Both fields are replaced on every Arena call. Tests that call Arena several times always use
	/// the latest arena.
	/// </summary>
	GameController gc;
	MainStatus player;

	/// <summary>A level that counts kills, flat ground and the player at (0,1,0) facing +z.</summary>
	void Arena()
	{
		Scene.Fresh();
		// An eight-character status string. Tests assert which characters have turned to '#' after
		// kills.
		PlayerPrefs.SetString("Level0", "00000000");
		// These are statics, so they outlive Scene.Fresh and must be reset for each test.
		GameManager.enemies = GameManager.score = 0;
		GameManager.playerAlive = true;
		var level = ScriptableObject.CreateInstance<LevelObject>();
		gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { level };
		Scene.Obj("Level").Add<LevelManager>(l => { l.gc = gc; l.currentLevel = level; l.tabPanel = Scene.Obj("Tab"); l.escapePanel = Scene.Obj("Esc"); });
		Thing("Ground", new Vector3(0, -0.5f, 0), typeof(BoxCollider)).transform.localScale = new Vector3(200, 1, 200);
		player = Thing("player", Vector3.up, typeof(CharacterController)).Add<MainStatus>();
		player.tag = "Player";
		player.gameObject.layer = 10;
	}

	static GameObject Thing(string name, Vector3 at, params Type[] parts)
	{
		var g = Scene.Obj(name, at);
		foreach (var t in parts) g.AddComponent(t);
		return g;
	}

	static GameObject Prop(string tag)
	{
		// The tag equals the name, so Count(tag) counts every instance spawned from this prefab.
		var g = Scene.Prefab(tag);
		g.tag = tag;
		return g;
	}

	/// <summary>
	/// Unity's FindGameObjectsWithTag finds only active objects, so pooled or hidden objects drop
	/// out of the count.
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>
	/// A visible renderer used as a turret's redlite, so tests can read whether the light is shown.
	/// </summary>
	static Renderer Lamp() => Thing("Lamp", default, typeof(MeshRenderer)).GetComponent<Renderer>();

	[Fact]
	public void Enemy_flashes_when_hit_and_dies_into_gibs_reporting_kill_and_score_and_a_shield_flashes()
	{
		Arena();
		var body = Thing("Enemy", new Vector3(0, 1, 5), typeof(MeshRenderer));
		var skin = body.GetComponent<Renderer>();
		skin.material = new Material((Shader)null) { color = Color.green };
		var enemy = body.Add<HealthEnemy>(h => { h.health = 20; h.showPain = true; h.gibbs = Prop("Gibs"); });
		var shieldBody = Thing("Shield", default, typeof(MeshRenderer), typeof(AudioSource));
		var buzz = new AudioClip();
		var shield = shieldBody.Add<EnemyShield>(s => s.snd_buzz = buzz);
		shieldBody.GetComponent<Renderer>().enabled = false;
		Scene.Play();
		// Only the HealthEnemy registers itself. The shield does not raise the enemy count.
		Assert.Equal(1, GameManager.enemies);

		// Five damage to each. The enemy flashes red and the shield shows itself and buzzes once.
		// Both revert within 0.4 s.
		enemy.health -= 5;
		shield.health -= 5;
		Host.Frames(1);
		Assert.Equal(Color.red, skin.material.color);
		Assert.True(shieldBody.GetComponent<Renderer>().enabled);
		Assert.Equal(buzz, shieldBody.GetComponent<AudioSource>().oneShots.Single());
		Host.Seconds(0.4f);
		Assert.Equal(Color.green, skin.material.color);
		Assert.False(shieldBody.GetComponent<Renderer>().enabled);

		enemy.health = 0;
		Host.Frames(2);
		Assert.False(body);
		// The gibs spawn where the enemy stood. The score rises to 20, the same as the starting
		// health set above, and the last status character turns to '#'.
		Assert.Equal(new Vector3(0, 1, 5), GameObject.FindWithTag("Gibs").transform.position);
		Assert.Equal(20, GameManager.score);
		Assert.Equal(1, gc.killCount);
		Assert.Equal("0000000#", PlayerPrefs.GetString("Level0"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Biter_sneaks_up_behind_bites_flees_when_seen_and_dies_counting_the_kill()
	{
		Arena();
		// The biter starts 8 units behind the player, who faces +z.
		var body = Thing("Biter", new Vector3(0, 1, -8), typeof(CharacterController), typeof(AudioSource), typeof(Animation));
		var biter = body.Add<EnemyBiter>(b => b.smoke = Prop("Smoke"));
		var health = body.Add<HealthEnemy>();
		Scene.Play();
		Host.Seconds(2);
		Assert.Equal(EnemyBiter.myStates.attack, biter.currentState);
		Host.Seconds(1.4f);
		// One bite costs 1 health and leaves one smoke clone.
		Assert.Equal(99, player.health);
		Assert.Equal(1, Count("Smoke"));

		// Turning the player to face the biter makes it give up: it goes back to idle and backs
		// off to beyond 6 units.
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Host.Seconds(4);
		Assert.Equal(EnemyBiter.myStates.idle, biter.currentState);
		Assert.True(biter.distance > 6);

		health.health = 0;
		Host.Frames(2);
		Assert.False(body);
		Assert.Equal(1, gc.killCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Melee_enemies_hurt_the_player_when_close()
	{
		Arena();
		var heart = Thing("Heart", default);
		Thing("NoClipper", new Vector3(0, 1, -3), typeof(SphereCollider)).Add<EnemyNoClipper>(e => { e.hearth = heart; e.sparks = Prop("Sparks"); });
		Scene.Play();
		Host.Seconds(3.2f);
		// Within 3.2 s the NoClipper costs 10 health and spawns one spark.
		Assert.Equal(90, player.health);
		Assert.True(heart.activeSelf);
		Assert.Equal(1, Count("Sparks"));

		// Each Arena call rebuilds the world, so each enemy below is tested alone.
		Arena();
		var speedy = Thing("Speedy", new Vector3(0, 1, -5), typeof(CharacterController), typeof(Animation));
		speedy.Add<EnemySpeedy>();
		Scene.Play();
		Host.Seconds(1);
		// Speedy takes 8 health in a second while playing its attack clip.
		Assert.Equal(92, player.health);
		Assert.Equal("A_Attack", speedy.GetComponent<Animation>().playing);

		Arena();
		var ball = Thing("Ball", new Vector3(0, 1, -8), typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource))
			.Add<enemyBouncyBall>(b => b.audBounces = new[] { new AudioClip() });
		Scene.Play();
		Host.Seconds(4);
		Assert.Equal(90, player.health);
		// The ball deals 10 damage and ends resting on the ground: ground top 0 plus radius 0.5.
		Assert.Equal(0.5f, ball.transform.position.y, 2);

		Arena();
		// The hive trigger overlaps the player, so the bees it spawns get parented to the player.
		Thing("Hive", Vector3.up, typeof(BoxCollider)).Add<Beehive>(h => h.bees = Prop("Bees")).GetComponent<BoxCollider>().isTrigger = true;
		Scene.Play(2);
		Assert.Equal(player.transform, GameObject.FindWithTag("Bees").transform.parent);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The components a navmesh-driven, animated enemy needs.
	/// </summary>
	static GameObject Walker(string name, Vector3 at) => Thing(name, at, typeof(Animator), typeof(AudioSource), typeof(NavMeshAgent), typeof(CharacterController));

	[Fact]
	public void ChanAnim_walks_up_to_the_player_bites_gives_up_when_far_and_dies()
	{
		Arena();
		var chan = Walker("Chan", new Vector3(0, 1, -8)).Add<EnemyChanAnim>();
		Scene.Play();
		Host.Seconds(2.5f);
		Assert.Equal(EnemyChanAnim.myStates.attack, chan.currentState);
		// The attack damage arrives through the PlayAudio message, which also starts the audio.
		// One call costs 10 health.
		chan.SendMessage("PlayAudio");
		Assert.Equal(90, player.health);
		Assert.True(chan.GetComponent<AudioSource>().isPlaying);

		// Moving the player to z 30, far away, drops the enemy back to idle within three frames.
		player.transform.position = new Vector3(0, 1, 30);
		Host.Frames(3);
		Assert.Equal(EnemyChanAnim.myStates.idle, chan.currentState);

		chan.health = 0;
		Host.Frames(2);
		Assert.Equal(EnemyChanAnim.myStates.dead, chan.currentState);
		// On death the NavMeshAgent is removed.
		Assert.Null(chan.GetComponent<NavMeshAgent>());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ChanWalker_attacks_again_after_the_player_steps_back_and_wanders_once_it_loses_him()
	{
		Arena();
		var walker = Walker("ChanWalker", new Vector3(0, 1, -10)).Add<EnemyChanWalker>();
		Scene.Play();
		Host.Seconds(3);
		Assert.Equal(EnemyChanWalker.myStates.attack, walker.currentState);

		// The player moves to z 6. After three seconds the walker is attacking again, so it
		// followed.
		player.transform.position = new Vector3(0, 1, 6);
		Host.Seconds(3);
		Assert.Equal(EnemyChanWalker.myStates.attack, walker.currentState);
		walker.SendMessage("PlayAudio");
		Assert.Equal(90, player.health);

		// At z 40 the walker loses awareness and idles within half a second.
		player.transform.position = new Vector3(0, 1, 40);
		Host.Seconds(0.5f);
		Assert.False(walker.aware);
		Assert.Equal(EnemyChanWalker.myStates.idle, walker.currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BouncerRotten_hops_lands_and_hops_again_clings_to_the_player_and_dies_after_its_sticky_time()
	{
		Arena();
		// Power and minPower are zeroed. The checks below still expect both bouncers to rise after
		// play starts.
		BouncerRotten Bouncer(Vector3 at) => Thing("Bouncer", at, typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource))
			.Add<BouncerRotten>(b => { b.power = b.minPower = 0; b.spawn = Prop("Spores"); });
		// It starts 2 units above the player's origin, so it lands on the player. The hopper
		// starts at rest on the ground.
		var bouncer = Bouncer(new Vector3(0, 3, 0));
		var hopper = Bouncer(new Vector3(5, 0.5f, 0));
		Scene.Play(5);
		Assert.True(bouncer.transform.position.y > 3 && hopper.transform.position.y > 0.5f);

		Host.Seconds(1);
		Assert.True(bouncer.attached);
		Assert.Equal(player.transform, bouncer.transform.parent);
		// After a second the first bouncer clings, parented to the player, while the hopper has
		// landed back at 0.5.
		Assert.Equal(0.5f, hopper.transform.position.y, 2);
		while (hopper.debugcounter == 0) Host.Step();
		Host.Frames(5);
		Assert.True(hopper.transform.position.y > 0.6f);
		Host.Seconds(4);
		// After four seconds attached, the bouncer is destroyed and leaves one spore clone.
		Assert.False(bouncer);
		Assert.Equal(1, Count("Spores"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AutoBomb_runs_at_the_player_and_explodes_once_and_dies_by_gunfire_once()
	{
		Arena();
		var gibs = Prop("Boom");
		// All three bombs share one gibs prefab and capture it, so Count("Boom") counts both
		// deaths together.
		EnemyAutoBomb Bomb(Vector3 at) => Thing("Bomb", at, typeof(NavMeshAgent), typeof(AudioSource), typeof(CharacterController))
			.Add<EnemyAutoBomb>(b => { b.gibbs = gibs; b.body = Thing("Body", default); });
		var runner = Bomb(new Vector3(0, 1, -10));
		var shot = Bomb(new Vector3(40, 1, 0));
		var blind = Bomb(new Vector3(-10, 1, 0));
		Thing("Wall", new Vector3(-5, 1, 0), typeof(BoxCollider));
		Scene.Play();
		Assert.Equal(3, GameManager.enemies);

		// A bomb that is shot dies without exploding at the player and counts as the first kill.
		shot.health = 0;
		Host.Frames(3);
		Assert.False(shot);
		Assert.Equal(1, gc.killCount);

		Host.Seconds(3);
		Assert.False(runner);
		Assert.Equal(2, gc.killCount);
		Assert.Equal(2, Count("Boom"));
		// The runner explodes within 1.5 of the player. That is its kill, and the shot bomb's gibs
		// are the second Boom.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Boom"), g => Vector3.Distance(g.transform.position, player.transform.position) < 1.5f);
		Assert.Equal(EnemyAutoBomb.myStates.idle, blind.currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tank_counts_itself_shocks_the_player_and_dies_by_gunfire()
	{
		Arena();
		var body = Thing("Tank", new Vector3(0, 1, -6), typeof(NavMeshAgent), typeof(AudioSource), typeof(Animation), typeof(CharacterController));
		Transform Hole() => Thing("Hole", default, typeof(ArcReactor_Launcher)).transform;
		var tank = body.Add<EnemyTank>(t =>
		{
			// Three fireholes share one launcher object and the fourth has its own, so
			// tank.myArcLauncher.launched stays a small exact number.
			t.firehole1 = t.firehole2 = t.firehole3 = Hole();
			t.firehole4 = Hole();
			t.gearSoundHolder = Thing("Gears", default);
			t.gibbs = Prop("Wreck");
			t.missile = Prop("Missile");
			t.teslaParticles = Prop("Sparks");
		});
		// A second enemy far away raises the count to 2.
		Thing("Other", new Vector3(50, 1, 0)).Add<HealthEnemy>();
		// Fixes Unity's random sequence so the tank's choices repeat from run to run.
		UnityEngine.Random.InitState(0);
		Scene.Play();
		Assert.Equal(2, GameManager.enemies);
		Host.Seconds(3);
		// Within three seconds the tank costs 20 health and launches one arc.
		Assert.Equal(80, player.health);
		Assert.Equal(1, tank.myArcLauncher.launched);

		tank.health = 0;
		Host.Seconds(3.5f);
		// After death there is no more damage, no second arc and no missile.
		Assert.Equal((80f, 1, 0), (player.health, tank.myArcLauncher.launched, Count("Missile")));
		Assert.False(body);
		Assert.Equal(1, Count("Wreck"));
		Assert.Equal(1, gc.killCount);
		// With the other enemy still alive, the saved string keeps all zeros. In the single-enemy
		// test above, the last slot turned to '#'.
		Assert.Equal("00000000", PlayerPrefs.GetString("Level0"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The turret fires from its own position and has a lamp as its redlite.
	/// </summary>
	static turret2 Turret2(Vector3 at) => Thing("Turret2", at, typeof(AudioSource)).Add<turret2>(t => { t.firehole = t.transform; t.missile = Prop("T2"); t.redlite = Lamp().gameObject; });

	static enemyTesla Tesla(Vector3 at) => Thing("Tesla", at, typeof(AudioSource), typeof(ArcReactor_Launcher)).Add<enemyTesla>(t => t.teslaParticles = Prop("Arc"));

	/// <summary>Faces the player from +z.</summary>
	static EnemyTurretNew TurretNew()
	{
		var turretNew = Thing("TurretNew", new Vector3(0, 1, 10), typeof(AudioSource)).Add<EnemyTurretNew>(t => { t.firehole = t.transform; t.missile = Prop("TN"); t.redlite = Lamp().gameObject; t.doUpDown = false; });
		// Yaw 180 from z 10 points the turret at the player at the origin.
		turretNew.transform.rotation = Quaternion.Euler(0, 180, 0);
		return turretNew;
	}

	[Fact]
	public void Turrets_and_traps_fire_their_bursts_with_their_reload_times()
	{
		Arena();
		// Turret2 at z -10 reloads every 0.5 s. It has 7 shots out by 1.48 s and 9 by 1.98 s.
		Turret2(new Vector3(0, 1, -10)).reloadTime = 0.5f;
		TurretNew();
		var old = Thing("Turret", new Vector3(-10, 1, 0), typeof(BoxCollider), typeof(LensFlare)).Add<turret>(t => { t.target = player.transform; t.missile = Prop("T1"); t.redlite = Lamp().gameObject; t.gibbs = Prop("Scrap"); });
		old.flare = old.GetComponent<LensFlare>();
		// Yaw 90 from x -10 faces +x, towards the player.
		old.transform.rotation = Quaternion.Euler(0, 90, 0);
		var tesla = Tesla(new Vector3(8, 1, 0));
		var trap = Thing("Trap", new Vector3(0, 1, 20)).Add<TrapAutoShooter>(t => { t.spawn = Prop("Dart"); t.start = t.transform; });
		Scene.Play();
		Host.Seconds(1.48f);
		Assert.Equal(7, Count("T2"));
		Assert.Equal(2, Count("Dart"));
		Host.Seconds(0.5f);
		Assert.Equal(9, Count("T2"));
		Assert.Equal(4, Count("TN"));
		Assert.Equal(2, Count("T1"));
		// The turret volleys together cost 20 health, and the tesla launches once.
		Assert.Equal(80, player.health);
		Assert.Equal(1, tesla.myArcLauncher.launched);

		// A gravity-free rigidbody is dropped into the old turret, now a trigger. It destroys the
		// turret and leaves one scrap.
		Thing("latte", old.transform.position, typeof(Rigidbody), typeof(SphereCollider)).GetComponent<Rigidbody>().useGravity = false;
		old.GetComponent<BoxCollider>().isTrigger = true;
		Scene.Play(2);
		Assert.False(old);
		Assert.Equal(1, Count("Scrap"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Turrets_hold_fire_while_the_player_is_out_of_range_or_behind_a_wall()
	{
		Arena();
		var far = Turret2(new Vector3(0, 1, -20));
		var tracking = TurretNew();
		tracking.redlite.GetComponent<Renderer>().enabled = false;
		var tesla = Tesla(new Vector3(8, 1, 0));
		// One wall blocks the tracking turret at z 10 and the other blocks the tesla at x 8.
		// Turret2 at z -20 is out of range.
		Thing("Wall", new Vector3(0, 1, 5), typeof(BoxCollider));
		Thing("Wall", new Vector3(4, 1, 0), typeof(BoxCollider));
		Scene.Play();
		Host.Seconds(3);
		Assert.False(far.redlite.GetComponent<Renderer>().enabled);
		Assert.True(tracking.redlite.GetComponent<Renderer>().enabled);
		Assert.Equal(0, Count("T2") + Count("TN"));
		Assert.Equal(100, player.health);
		Assert.Equal(0, tesla.myArcLauncher.launched);
		// The blocked tesla never launches, yet three of its arc particles have spawned.
		Assert.Equal(3, Count("Arc"));
		Assert.Empty(Host.Errors);
	}

	static EnemyWalkerBot Bot()
	{
		var body = Thing("WalkerBot", new Vector3(0, 1, -20), typeof(NavMeshAgent), typeof(AudioSource), typeof(Animation), typeof(CharacterController));
		// A SphereCollider of radius 0.5 scaled 10 gives a hearing radius of 5 around the bot.
		var ears = Scene.Obj("Ears", default, body.transform);
		ears.transform.localScale = Vector3.one * 10;
		ears.Add<SphereCollider>().isTrigger = true;
		ears.Add<HearingTrigger>();
		return body.Add<EnemyWalkerBot>(w =>
		{
			// The muzzle sits one unit ahead of the bot.
			w.firehole = Scene.Obj("Hole", new Vector3(0, 0, 1), body.transform).transform;
			w.soundWalking = Thing("Steps", default);
			w.missile = Prop("Rocket");
			w.gibbs = Prop("Scrap");
		});
	}

	[Fact]
	public void A_hit_walker_bot_flinches_then_hunts_the_player_from_beyond_its_sight()
	{
		Arena();
		var bot = Bot();
		Scene.Play();
		// Losing health makes the bot flinch in place at z -20 before it starts running.
		bot.health = 50;
		Host.Seconds(1);
		Assert.Equal(EnemyWalkerBot.myStates.hurt, bot.currentState);
		Assert.Equal(-20, bot.transform.position.z, 3);
		Host.Seconds(1);
		Assert.Equal(EnemyWalkerBot.myStates.run, bot.currentState);
		Host.Seconds(2);
		// It started 20 units away and closes to under 14 in two seconds.
		Assert.True(bot.distance < 14);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A_bullet_heard_wakes_the_walker_bot_which_chases_fires_two_missiles_and_dies()
	{
		Arena();
		var bot = Bot();
		Scene.Play();
		Host.Seconds(1);
		// At 20 units the player is beyond its sight, so it stays idle.
		Assert.Equal(EnemyWalkerBot.myStates.idle, bot.currentState);

		// The bullet is 3 units from the bot, inside its 5-unit hearing sphere, and needs the
		// "bullet" tag.
		var bullet = Thing("Bullet", new Vector3(3, 1, -20), typeof(Rigidbody), typeof(SphereCollider));
		bullet.tag = "bullet";
		bullet.GetComponent<Rigidbody>().useGravity = false;
		// Play again so the bullet just added starts up too.
		Scene.Play();
		Host.Seconds(1);
		Assert.Equal(EnemyWalkerBot.myStates.run, bot.currentState);
		Host.Seconds(5);
		Assert.Equal(2, Count("Rocket"));

		bot.health = 0;
		Host.Frames(2);
		Assert.False(bot);
		Assert.Equal(1, gc.killCount);
		Assert.Equal(1, Count("Scrap"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Spawners_spawn_in_waves_on_a_trigger_at_random_and_in_turn()
	{
		Arena();
		// Waves stop at 3 live enemies, with 2 waves at most. There are 3 by 1.98 s and 6 after
		// six more seconds.
		Thing("Spawner", new Vector3(0, 1, 10), typeof(AudioSource)).Add<EnemySpawnerMulti>(s => { s.toSpawn = Prop("Wave"); s.inWaves = true; s.maxWaves = 2; s.maxAtAll = 3; });
		// A fixed one-second delay gives two drops by 1.98 s.
		Thing("Random", new Vector3(0, 1, 20)).Add<randomSpawn>(s => { s.spawn = Prop("Drop"); s.durMin = s.durMax = 1; });
		// B spawns first and A only later, so the continual spawner takes its prefabs in turn.
		Thing("Continual", new Vector3(0, 1, 30)).Add<spawnContinual>(s => s.spawns = new[] { Scene.Prefab("A"), Scene.Prefab("B") });
		var group = Thing("Group", new Vector3(20, 1, 0));
		var trigger = Thing("Trigger", new Vector3(20, 1, 0), typeof(BoxCollider));
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		trigger.Add<triggerSpawnEnemies>(t => t.target = group);
		Scene.Play();
		Host.Seconds(1.98f);
		Assert.Equal(3, Count("Wave"));
		Assert.Equal(2, Count("Drop"));
		Assert.False(group.activeSelf);

		// Entering the trigger activates the group and destroys the trigger.
		player.transform.position = new Vector3(20, 1, 0);
		Host.Seconds(0.1f);
		Assert.True(group.activeSelf);
		Assert.False(trigger);
		Assert.NotNull(GameObject.Find("B(Clone)"));
		Assert.Null(GameObject.Find("A(Clone)"));
		Host.Seconds(6);
		Assert.Equal(6, Count("Wave"));
		Assert.NotNull(GameObject.Find("A(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Pooled_enemies_return_to_the_pool_when_shot_or_timed_out()
	{
		Arena();
		// A pool named "WalkerPile" that the pooled parts return their parents to.
		Thing("Pool", default).Add<SpawnPool>(p => p.poolName = "WalkerPile");
		var shot = Thing("Walker", default);
		var core = Scene.Obj("Core", default, shot.transform).Add<poolDestructible>(p => p.gibbs = Prop("Gibs"));
		var old = Thing("Walker", default);
		Scene.Obj("Core", default, old.transform).Add<poolDestructible>();
		var brief = Thing("Walker", default).Add<poolAutodestruct>(p => p.lifetime = 1);
		Scene.Play();
		core.health = 0;
		Host.Frames(2);
		// Zero health on the core deactivates its parent rather than destroying it, and spawns one
		// gibs.
		Assert.False(shot.activeSelf);
		Assert.Equal(1, Count("Gibs"));
		shot.SetActive(true);
		// Reactivating the walker restores the core's health to 10.
		Assert.Equal(10, core.health);

		Host.Seconds(1);
		Assert.False(brief.gameObject.activeSelf);
		Assert.True(old.activeSelf);
		// The walker with a default poolDestructible drops out only after about 30.1 s in total.
		Host.Seconds(29.1f);
		Assert.False(old.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Shooting_range_counts_downed_targets_and_respawns_them_when_pressed()
	{
		Arena();
		Material idle = new Material((Shader)null) { name = "idle" }, lit = new Material((Shader)null);
		AudioClip nope = new AudioClip(), all = new AudioClip();
		var targets = new[] { Thing("Target", new Vector3(0, 1, 10)), Thing("Target", new Vector3(2, 1, 10)) };
		var button = Thing("Button", new Vector3(0, 1, 2), typeof(MeshRenderer), typeof(AudioSource));
		button.GetComponent<Renderer>().material = idle;
		var label = Scene.Obj("Label", default, button.transform).Add<TextMeshPro>();
		var counter = button.Add<ButtonRespawnArray>(b => { b.mySpawns = targets; b.newMaterial = lit; b.souNope = nope; b.souAll = all; });
		var members = targets.Select(t => t.Add<HealthTargetMember>(m => { m.groupCounter = button; m.gibbs = Prop("Gibs"); })).ToArray();
		Scene.Play();
		// The label counts downed targets out of the array size.
		Assert.Equal("0/2", label.text);
		Host.Press("interact");
		Host.Frames(1);
		Host.Release("interact");
		// Interacting before all targets are down only plays the nope clip.
		Assert.Equal(nope, button.GetComponent<AudioSource>().oneShots.Last());

		// Each downed target is deactivated and raises the count.
		members[0].health = 0;
		Host.Frames(1);
		Assert.False(targets[0].activeSelf);
		Assert.Equal("1/2", label.text);
		members[1].health = 0;
		Host.Frames(1);
		Assert.Equal("2/2", label.text);
		Assert.True(counter.btnActive);
		// At 2/2 the button activates, takes the lit material and plays the all clip.
		Assert.Equal(lit, button.GetComponent<Renderer>().sharedMaterial);
		Assert.Equal(all, button.GetComponent<AudioSource>().oneShots.Last());

		// Pressing the active button respawns every target, resets the label and restores the idle
		// material, checked by name.
		Host.Press("interact");
		Host.Frames(1);
		Assert.True(targets.All(t => t.activeSelf));
		Assert.Equal("0/2", label.text);
		Assert.Equal("idle", button.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(2, Count("Gibs"));
		Assert.Empty(Host.Errors);
	}
}
