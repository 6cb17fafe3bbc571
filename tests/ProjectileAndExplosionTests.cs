/*
 * Each test builds a small scene of shots, targets, hazards, explosions, barrels or timers, runs
 * it for a set number of frames, then checks health, counts of spawned prefabs and which objects
 * are still alive. Prefab, Target and Shot create their objects through Scene, which leaves them
 * inactive, so every field wired here is in place before the components wake. Scene.Play then
 * activates them in creation order and steps frames, and Host.Seconds or Host.Frames advance time
 * further. Spawned effects are counted by tag, so each prefab carries its own name as its tag.
 * Each test ends by requiring Host.Errors to be empty, so an error logged in any frame fails it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileAndExplosionTests
{
	/// <summary>
	/// Tagging the prefab with its own name lets Count(name) find the clones made from it, since
	/// Instantiate copies the tag; Scene.Prefab keeps the prefab itself out of the scene, so it
	/// never adds to that count.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var p = Scene.Prefab(name);
		p.tag = name;
		return p;
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so destroyed or deactivated objects drop
	/// out of the count.
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	static T Target<T>(string name, Vector3 position, float health = 100, string tag = "Untagged") where T : MainStatus
	{
		var g = Scene.Obj(name, position, tag: tag, layer: 10);
		g.Add<BoxCollider>();
		return g.Add<T>(s => s.health = health);
	}

	/// <summary>
	/// A shot is a sphere scaled to 0.2 with a gravity-free Rigidbody; yaw turns it about y, so 0
	/// faces +z and 90 faces +x. The wire action runs while the object is still inactive, so
	/// damage, prefabs and sounds are set before the component starts.
	/// </summary>
	static T Shot<T>(Vector3 position, float yaw = 0, Action<T> wire = null) where T : Component
	{
		var g = Scene.Obj(typeof(T).Name, position);
		g.transform.rotation = Quaternion.Euler(0, yaw, 0);
		g.transform.localScale = Vector3.one * 0.2f;
		g.Add<SphereCollider>();
		g.Add<Rigidbody>(r => r.useGravity = false);
		return g.Add(wire);
	}

	[Fact]
	public void Player_projectiles_take_their_power_from_a_layer_10_target_with_blood()
	{
		Scene.Fresh();
		GameObject blood = Prefab("Blood"), sparks = Prefab("Sparks");
		// Scaled 20 wide, the target spans x = -2 to 18 and its near face sits at z = 3.5, so it
		// lies across the path of every shot below, all starting at z = 0 and heading +z.
		var target = Target<MainStatus>("Enemy", new Vector3(8, 0, 4), 100);
		target.transform.localScale = new Vector3(20, 2, 1);
		var shots = new Component[]
		{
			Shot<Projectile>(new Vector3(0, 0, 0), 0, p => { p.damage = 1; p.blood = blood; p.sparks = sparks; }),
			Shot<ProjectileNoPlayerDmg>(new Vector3(3, 0, 0), 0, p => { p.damage = 2; p.blood = blood; }),
			Shot<ProjectileNoPlayerDmg2>(new Vector3(6, 0, 0), 0, p => { p.damage = 4; p.blood = blood; }),
			Shot<ProjectileRedux>(new Vector3(9, 0, 0), 0, p => { p.power = 8; p.blood = blood; }),
		};
		var superfast = Shot<ProjectileSuperfast>(new Vector3(12, 0, 0), 0, p => { p.power = 16; p.blood = blood; });
		var pillar = Shot<ProjectilePillar>(new Vector3(15, 0, 0), 0, p => { p.damage = 32; p.sparks = sparks; p.souhit = new AudioClip(); });
		pillar.gameObject.Add<AudioSource>();

		Scene.Play(75);

		// The damages 1, 2, 4, 8, 16 and 32 are distinct powers of two summing to 63, so this
		// exact loss shows that each of the six shots hit once.
		Assert.Equal(100 - 63, target.health);
		Assert.All(shots, s => Assert.False(s));
		// Five shots carry the Blood prefab and the pillar does not; the Projectile and the pillar
		// both carry Sparks, yet only one Sparks clone is expected.
		Assert.Equal(5, Count("Blood"));
		Assert.Equal(1, Count("Sparks"));
		Assert.True(superfast);
		Assert.True(pillar.rb.isKinematic);
		Assert.Equal(pillar.souhit, pillar.sou.oneShots[0]);
		Host.Seconds(3);
		Assert.False(pillar);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Player_shots_spare_the_player_leave_sparks_and_decals_on_walls_stick_and_expire()
	{
		Scene.Fresh();
		GameObject sparks = Prefab("Sparks"), decal = Prefab("Decal");
		// The player spans x = -2 to 2 and the wall x = 4 to 8, both at z = 3, so the shots from x
		// = -1 and 1 strike the player and those from x = 5 and 7 strike the wall.
		var player = Target<MainStatus>("player", new Vector3(0, 0, 3), 100, "Player");
		player.transform.localScale = new Vector3(4, 2, 1);
		var wall = Scene.Obj("Wall", new Vector3(6, 0, 3));
		wall.transform.localScale = new Vector3(4, 2, 1);
		wall.Add<BoxCollider>();
		Shot<ProjectileNoPlayerDmg>(new Vector3(-1, 0, 0), 0, p => { p.sparks = sparks; p.decal = decal; });
		Shot<ProjectileNoPlayerDmg2>(new Vector3(5, 0, 0), 0, p => { p.sparks = sparks; p.decal = decal; });
		var clip = new AudioClip();
		var redux = Shot<ProjectileRedux>(new Vector3(1, 0, 0), 0, p => { p.lifetime = 2; p.multiSounds = true; p.audSteps = new[] { clip }; });
		redux.gameObject.Add<AudioSource>();
		var sticky = Shot<Projectile>(new Vector3(7, 0, 0), 0, p => p.sticky = true);

		Scene.Play(75);
		var stuck = sticky.transform.position;

		Assert.Equal(100, player.health);
		Assert.Equal(2, Count("Sparks"));
		Assert.Equal(2, Count("Decal"));
		Assert.True(redux);
		var audio = redux.GetComponent<AudioSource>();
		Assert.True(audio.isPlaying);
		Assert.Equal(clip, audio.clip);
		// With a lifetime of 2, the redux shot still exists after the 75 frames and is gone 0.6
		// seconds later.
		Host.Seconds(0.6f);
		Assert.False(redux);
		Assert.True(sticky.hit);
		Assert.Equal(stuck, sticky.transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Reflecting_shot_bounces_off_a_wall_onto_the_target_behind_it()
	{
		Scene.Fresh();
		var target = Target<MainStatus>("Enemy", new Vector3(-3, 0, 0));
		var wall = Scene.Obj("Wall", new Vector3(3, 0, 0));
		wall.Add<BoxCollider>();
		var shot = Shot<Projectile_reflect>(Vector3.zero, 90, p => { p.speed = 8; p.damage = 5; });
		// This superfast shot is the only one given the Blood prefab; it starts at z = -3 below
		// the wall and heads +z into it, so the one Blood clone expected comes from a hit on the
		// wall.
		Shot<ProjectileSuperfast>(new Vector3(3, 0, -3), 0, p => p.blood = Prefab("Blood"));

		Scene.Play(75);

		Assert.Equal(95, target.health);
		Assert.Equal(1, Count("Blood"));
		Assert.False(shot);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Enemy_projectiles_and_touch_hazards_hurt_the_player_and_go()
	{
		Scene.Fresh();
		var blood = Prefab("Blood");
		var go = Scene.Obj("player", tag: "Player", layer: 10);
		go.Add<CharacterController>();
		var player = go.Add<MainStatus>();
		var display = go.Add<HealthSimple>();
		var legacy = go.Add<health>();
		var turret = Scene.Obj("turret", new Vector3(6, 0, 0)).Add<turret>();
		turret.gameObject.Add<BoxCollider>();
		// The CharacterController's default height of 2 reaches down to y = -1, and this unit
		// trigger spans y = -1.9 to -0.9, so the player overlaps the hazard from the first frame
		// without moving.
		var hazard = Scene.Obj("Hazard", new Vector3(0, -1.4f, 0)).Add<OnTouchDamage>(h => h.damage = 3);
		hazard.gameObject.Add<BoxCollider>(c => c.isTrigger = true);
		var shots = new Component[]
		{
			Shot<ProjectileEnemy>(new Vector3(0, 0, -3), 0, p => { p.damage = 5; p.blood = blood; }),
			Shot<damager>(new Vector3(-3, 0, 0), 0, d => { d.damage = 4; d.GetComponent<Rigidbody>().velocity = Vector3.right * 5; }),
			Shot<damageBlobDrop>(new Vector3(0.3f, 2, 0), 0, b => b.GetComponent<Rigidbody>().useGravity = true),
			Shot<missile>(new Vector3(0, 0, 2), 180, m => m.damage = 1),
			Shot<bullet>(new Vector3(6, 0, -1.5f)),
			hazard,
		};
		var algae = Shot<DessertAlgea>(new Vector3(-0.3f, 2, 0), 0, a => a.GetComponent<Rigidbody>().useGravity = true);
		algae.gameObject.Add<AudioSource>();

		Scene.Play(75);

		// 100 - 5 - 4 - 10 - 3 leaves 78; the 5, 4 and 3 match the damages wired into the enemy
		// projectile, the damager and the hazard.
		Assert.Equal(100 - 5 - 4 - 10 - 3, player.health);
		Assert.Equal(player.health, display.myHealth);
		Assert.Equal(9, legacy.myHealth);
		Assert.Equal(4, turret.myHealth);
		Assert.Equal(1, Count("Blood"));
		Assert.All(shots, s => Assert.False(s));
		Assert.Equal(go.transform, algae.transform.parent);
		Assert.True(algae.rb.isKinematic);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Enemy_shots_on_scenery_hurt_nothing_and_go_sticky_ones_freeze_and_algae_does_not_stick()
	{
		Scene.Fresh();
		var spark = Prefab("Sparks");
		// The wall spans x = -6 to 6 at z = 3, across the path of all four shots heading +z.
		var wall = Scene.Obj("Wall", new Vector3(0, 0, 3));
		wall.transform.localScale = new Vector3(12, 2, 1);
		wall.Add<BoxCollider>();
		var gone = new Component[]
		{
			Shot<damager>(new Vector3(-2, 0, 0), 0, d => d.GetComponent<Rigidbody>().velocity = Vector3.forward * 5),
			Shot<bullet>(new Vector3(0, 0, 1.5f), 0, b => b.spark = spark),
		};
		var sticky = Shot<ProjectileEnemy>(new Vector3(2, 0, 0), 0, p => p.sticky = true);
		var algae = Shot<DessertAlgea>(new Vector3(4, 0, 0), 0, a => a.GetComponent<Rigidbody>().velocity = Vector3.forward * 5);
		algae.gameObject.Add<AudioSource>();

		Scene.Play(60);
		var stuck = sticky.transform.position;
		Host.Frames(5);

		Assert.All(gone, s => Assert.False(s));
		Assert.Equal(1, Count("Sparks"));
		Assert.True(sticky.hit);
		Assert.Equal(stuck, sticky.transform.position);
		Assert.Null(algae.transform.parent);
		Assert.False(algae.rb.isKinematic);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Explosion_breaks_crates_into_loot_sets_the_barrel_burning_and_the_barrel_blows_up_and_counts()
	{
		Scene.Fresh();
		// GameManager.barrels is static and outlives a test, so it is zeroed here for the count of
		// 1 checked below; Level0 starts as eight zeros so the one changed character can be read
		// afterwards.
		GameManager.barrels = 0;
		PlayerPrefs.SetString("Level0", "00000000");
		var level = ScriptableObject.CreateInstance<LevelObject>();
		var gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { level };
		Scene.Obj("Level").Add<LevelManager>(l => { l.gc = gc; l.currentLevel = level; l.tabPanel = Scene.Obj("Tab"); l.escapePanel = Scene.Obj("Escape"); });
		GameObject gibs = Prefab("Gibs"), loot = Prefab("Loot"), wave = Prefab("Wave");
		wave.AddComponent<ExplosionWaveGrow>();
		loot.AddComponent<BoxCollider>();
		loot.AddComponent<Rigidbody>();
		// The floor at y = -1 with a depth of 1 has its top at y = -0.5, where the unit box
		// colliders of loot spawned at y = 0 rest, so the loot stays where it appeared.
		Scene.Obj("Floor", new Vector3(0, -1, 0)).Add<BoxCollider>().transform.localScale = new Vector3(20, 1, 20);
		var barrel = Target<BarrelDelayedExp>("Barrel", new Vector3(2, 0, 0), 10);
		var fire = Scene.Obj("Fire", parent: barrel.transform).Add<ParticleSystem>(p => p.enableEmission = false);
		barrel.gameObject.Add<AudioSource>(a => a.enabled = false);
		barrel.gibbs = gibs;
		barrel.burning = fire.gameObject;
		barrel.isBarrel = true;
		var crate = Target<DestructableStuff>("Crate", new Vector3(0, 0, 3), 50);
		crate.gibbs = gibs;
		crate.loot = loot;
		var box = Target<LootBoxSpawns>("LootBox", new Vector3(0, 0, -3), 50);
		box.gibbs = gibs;
		box.loot = new[] { loot };
		var rock = Scene.Obj("Rock", new Vector3(-4, 0, 0));
		rock.Add<BoxCollider>();
		var body = rock.Add<Rigidbody>(r => r.useGravity = false);
		Scene.Obj("Explosion").Add<ForceExplosion>(e => e.forceWave = wave);

		Scene.Play(3);

		Assert.Equal(1, GameManager.barrels);
		Assert.True(barrel.onfire && fire.enableEmission && barrel.GetComponent<AudioSource>().enabled);
		Assert.False(crate || box);
		Assert.Equal(2, Count("Loot"));
		Assert.Equal(2, Count("Gibs"));
		Assert.Equal(-6, body.velocity.x, 3);
		Assert.True(GameObject.Find("Wave(Clone)").transform.localScale.x > 1);
		Host.Seconds(1);
		Assert.Equal(new[] { new Vector3(0, 0, -3), new Vector3(0, 0, 3) }, GameObject.FindGameObjectsWithTag("Loot").Select(l => l.transform.position).OrderBy(p => p.z));
		Assert.False(barrel);
		Assert.Null(GameObject.Find("Wave(Clone)"));
		// The third Gibs clone comes from the barrel, which burns out within the second, after the
		// crate and loot box left the first two.
		Assert.Equal(3, Count("Gibs"));
		Assert.Equal(1, gc.barrelShot);
		// The counted barrel shows up as the saved level string's first character turning to '#'.
		Assert.Equal("0#000000", PlayerPrefs.GetString("Level0"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Explosion_sphere_takes_its_damage_from_each_layer_10_object_inside_and_goes()
	{
		Scene.Fresh();
		var first = Target<MainStatus>("Enemy", new Vector3(-2, 0, 0));
		var second = Target<MainStatus>("Enemy", new Vector3(2, 0, 0));
		var sphere = Scene.Obj("Sphere");
		// A SphereCollider's default radius of 0.5 scaled by 10 gives a trigger of radius 5, so
		// both targets, 2 units from its centre, lie inside.
		sphere.transform.localScale = Vector3.one * 10;
		sphere.Add<SphereCollider>(c => c.isTrigger = true);
		sphere.Add<Rigidbody>(r => r.isKinematic = true);
		sphere.Add<ExplosionSphere>();

		Scene.Play(20);
		Assert.Equal(100, first.health);
		Host.Seconds(0.2f);

		Assert.Equal(90, first.health);
		Assert.Equal(90, second.health);
		Host.Seconds(0.5f);
		Assert.False(sphere);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Player_only_blast_pushes_every_body_but_damages_only_the_player_by_distance()
	{
		Scene.Fresh();
		var player = Target<MainStatus>("player", new Vector3(3, 0, 0), 100, "Player");
		var enemy = Target<MainStatus>("Enemy", new Vector3(0, 0, -2));
		var pushed = new[] { player.gameObject.Add<Rigidbody>(), enemy.gameObject.Add<Rigidbody>() };
		foreach (var r in pushed) r.useGravity = false;
		var blast = Scene.Obj("Blast").Add<ForceExpPlayerOnly>();

		Scene.Play(1);

		// Only the player-tagged object loses health, 70 at a distance of 3, while both bodies are
		// pushed straight away from the origin: the player at 7 along +x, the enemy at 8 along -z.
		Assert.Equal(30, player.health);
		Assert.Equal(100, enemy.health);
		Assert.Equal(7, pushed[0].velocity.x, 3);
		Assert.Equal(-8, pushed[1].velocity.z, 3);
		Host.Seconds(2.1f);
		Assert.False(blast);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Barrel_hit_below_half_health_burns_down_and_explodes_after_its_delay_uncounted_when_no_barrel()
	{
		Scene.Fresh();
		LevelManager.instance = null;
		var barrel = Target<BarrelDelayedExp>("Tank", Vector3.zero, 10);
		barrel.gameObject.Add<AudioSource>(a => a.enabled = false);
		barrel.gibbs = Prefab("Gibs");
		Scene.Play(1);

		// Dropping health from 10 to 4 puts it below half; the barrel is burning but intact 1.9
		// seconds later and gone 0.2 seconds after that, which places its delay between those
		// times.
		barrel.health = 4;
		Host.Seconds(1.9f);
		Assert.True(barrel.onfire);
		Assert.True(barrel);
		Host.Seconds(0.2f);

		Assert.False(barrel);
		Assert.Equal(1, Count("Gibs"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Timers_destroy_their_object_or_spawn_theirs_after_the_delay()
	{
		Scene.Fresh();
		var spawn = Prefab("Spawned");
		var timed = Scene.Obj("Timed").Add<Autodestruct>(a => a.lifetime = 1);
		var spawner = Scene.Obj("Spawner", new Vector3(1, 2, 3)).Add<AutodestructSpawn>(a => { a.spawn = spawn; a.lifeTime = 0.5f; });

		// After 24 frames neither timer has fired; within 0.1 seconds more the spawner, with a
		// lifeTime of 0.5, is gone and its clone sits at (1, 2, 3), while the timer with lifetime
		// 1 needs a further 0.5 seconds.
		Scene.Play(24);
		Assert.True(spawner && timed);
		Assert.Equal(0, Count("Spawned"));
		Host.Seconds(0.1f);

		Assert.False(spawner);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Spawned(Clone)").transform.position);
		Assert.True(timed);
		Host.Seconds(0.5f);
		Assert.False(timed);
		Assert.Empty(Host.Errors);
	}
}
