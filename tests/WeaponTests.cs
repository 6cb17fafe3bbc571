/*
 * Tests for weapon racks, pickups and the guns themselves, each driving the code through simulated
 * input and frames and then checking ammo, health, spawned shots and sounds. Arm builds a gun and
 * fills whichever of its public fields match a set of shared names. Rack and OldRack build the two
 * kinds of gun holder, Aim puts a layer-10 wall ahead of a main camera, and Level supplies the
 * level manager and saved level string some tests need. Tap and Scroll hold an input for one
 * frame, and Shots finds spawned objects by the tag each prefab is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// Aim's wall stands at z = 10 with a collider 1 deep, so its near face is at z = 9.5; a camera
	/// at the origin with no rotation faces +z and sees that point at the centre of its view.
	/// </summary>
	static readonly Vector3 AimPoint = new Vector3(0, 0, 9.5f);

	[Fact]
	public void Select_buttons_and_scroll_swap_to_collected_guns_and_tint_their_icons()
	{
		Scene.Fresh();
		// Slot 1 is uncollected; after Play the third gun is switched off, so selecting it must
		// turn it back on.
		var rack = Rack(true, false, true);
		var audio = rack.GetComponent<AudioSource>();
		Scene.Play();
		rack.guns[2].SetActive(false);

		Tap("selectGun2");
		Assert.Equal(rack.unavailable, audio.oneShots.Single());
		Tap("selectGun3");
		Host.Seconds(0.5f);
		Assert.Equal(2, rack.gunActive);
		Assert.False(rack.guns[0].activeSelf);
		Assert.True(rack.guns[2].activeSelf);
		Assert.Equal(Color.blue, rack.gunSprites[0].GetComponent<Image>().color);
		Assert.Equal(Color.red, rack.gunSprites[2].GetComponent<Image>().color);
		Assert.Equal("gunholder_change", rack.anim.state);
		Assert.Equal(rack.gunswapp, audio.oneShots.Last());
		// A scroll of +1 from slot 2, the last of three, wraps to slot 0.
		Scroll("gunSwap", 1);
		Host.Seconds(0.5f);
		Assert.Equal(0, rack.gunActive);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Old_rack_swaps_by_number_keys_scroll_skips_uncollected_slots_and_the_wheel_menu_wraps()
	{
		Scene.Fresh();
		var rack = OldRack(Scene.Obj("Knife"), Scene.Obj("Pistol"), Scene.Obj("Shotgun"), Scene.Obj("Laser"));
		// Only slots 1 and 3 of the four are collected; the bare rack has three slots and none
		// collected.
		rack.gotWeapon[1] = rack.gotWeapon[3] = true;
		var bare = OldRack(Scene.Obj("Knife"), Scene.Obj("Pistol"), Scene.Obj("Shotgun"));
		var menu = Scene.Obj("Menu").Add<MousewheelMenu>(m => { m.inactiveGuns = rack.guns.Skip(1).Select(g => Scene.Obj("Icon").Add<Image>()).ToArray(); m.activeSprite = rack.activeSprite; m.inactiveSprite = rack.inactiveSprite; });
		Scene.Play();

		Tap(KeyCode.Alpha2);
		Assert.Equal(3, rack.gunActive);
		Tap(KeyCode.Alpha1);
		Assert.Equal(1, rack.gunActive);
		Assert.False(rack.guns[3].activeSelf);
		Assert.Equal(rack.activeSprite[1], rack.guiGunSpriteholder[1].sprite);
		Assert.Equal(rack.inactiveSprite[3], rack.guiGunSpriteholder[3].sprite);
		// From slot 1, a scroll of -1 finds slot 0 uncollected and wraps to 3; the bare rack, with
		// nothing collected, is expected at 2, and the menu's three icons follow the index.
		Scroll("Mouse ScrollWheel", -1);
		Assert.Equal((3, 2), (rack.gunActive, bare.gunActive));
		Assert.Equal(2, menu.indexer);
		Assert.Equal(rack.activeSprite[2], menu.inactiveGuns[2].sprite);
		Assert.Equal(rack.inactiveSprite[0], menu.inactiveGuns[0].sprite);
		// A second -1 from slot 3 passes uncollected slot 2 and lands on 1.
		Scroll("Mouse ScrollWheel", -1);
		Assert.Equal(1, rack.gunActive);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Ammo_boxes_fill_each_store_up_to_its_cap_count_and_vanish_but_a_full_store_leaves_its_box()
	{
		Scene.Fresh();
		var rack = OldRack(Scene.Obj("Pistol"));
		rack.ammoBullets = 90;
		rack.ammoshells = 100;
		// ManagerAmmoRedux and GameManager keep their counts in static fields that outlive a test,
		// so they are set here and the score is read as a baseline.
		ManagerAmmoRedux.ammo = 80;
		ManagerAmmoRedux.ammo2 = 75;
		ManagerAmmoRedux.ammo3 = 5;
		int score = GameManager.score;
		Scene.Obj("GameManager").Add<GameManager>(m => m.infoHolder = m.gameObject.Add<Text>());
		Scene.Obj("Player", tag: "Player").Add<CharacterController>();
		var box = Box<PickupAmmo>(b => b.boxammobullets = b.boxammoshells = b.boxammoEnergy = 30);
		var full = Box<PickupAmmoRedux>();
		var bombs = Box<PickupAmmo2Redux>();
		var coils = Box<PickupAmmoEnergy>();
		Scene.Play(2);

		// The box's 30 bullets on top of 90 stop at 100, ammo2 goes from 75 only to 80, and ammo3
		// rises from 5 to 15; the PickupAmmoRedux box finds ammo already at 80 and is left in
		// place, while the other three boxes are used up.
		Assert.Equal((100, 60), (rack.ammoBullets, rack.ammoEnergy));
		Assert.Equal(80, ManagerAmmoRedux.ammo);
		Assert.Equal(80, ManagerAmmoRedux.ammo2);
		Assert.Equal(15, ManagerAmmoRedux.ammo3);
		Assert.Equal((1, 1, score + 2), (GameManager.addpickups, GameManager.pickups, GameManager.score));
		Assert.True(full && !box && !bombs && !coils);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Gun_pickup_unlocks_its_slot_grants_ammo_and_score_and_reports_the_gun_and_click_pickups_fill_the_inventory()
	{
		Scene.Fresh();
		var gc = Level();
		var rack = Rack(true, false);
		GameManager.weapons = GameManager.score = ManagerAmmoRedux.ammo = ManagerAmmoRedux.ammo6 = 0;
		var player = Scene.Obj("Player", tag: "Player");
		player.Add<CharacterController>();
		var inventory = player.Add<PlayerInventory>();
		var pickup = Box<PickupStuffRedux>(p => { p.whichGun = 2; p.giveAmmo1 = 10; p.giveAmmo6 = 2; });
		var gun = Scene.Obj("Gun", new Vector3(3, 0, 0));
		var key = Scene.Obj("Key", new Vector3(-3, 0, 0));
		foreach (var g in new[] { gun, key }) { g.Add<AudioSource>(); g.Add<BoxCollider>(); }
		gun.Add<PickupGun>(p => p.Player = player);
		key.Add<PickupKey>();
		// Play(0) wakes the objects without stepping a frame, so slot 1's gun and icon can be
		// switched off before any pickup code runs.
		Scene.Play(0);
		rack.guns[1].SetActive(false);
		rack.gunSprites[1].SetActive(false);
		Host.Seconds(0.6f);

		// A whichGun of 2 is expected to unlock and select the second slot, index 1.
		Assert.True(rack.gotWeapon[1] && rack.gunSprites[1].activeSelf && rack.guns[1].activeSelf && !pickup);
		Assert.Equal(1, rack.gunActive);
		Assert.Equal(10, ManagerAmmoRedux.ammo);
		Assert.Equal(2, ManagerAmmoRedux.ammo6);
		Assert.Equal(10, GameManager.score);
		Assert.Equal(1, gc.gunCount);
		// The saved level string records the gun in its fifth character.
		Assert.Equal("0000#000", PlayerPrefs.GetString("Level0"));
		// This test has no camera, so the first Scene.Click creates one tagged MainCamera.
		Scene.Click(gun);
		Scene.Click(key);
		Host.Seconds(0.6f);
		Assert.True(inventory.gun1 && inventory.key1 && !gun && !key);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Pistol_fires_its_bullet_toward_the_aim_point_takes_ammo_and_clicks_empty_when_out()
	{
		Scene.Fresh();
		Aim();
		var pistol = Arm<GunPistol>();
		var rack = OldRack(pistol.gameObject);
		rack.ammoBullets = 2;
		Scene.Play();

		Tap(KeyCode.Mouse0);
		var bullet = Shots("Bullet").Single().transform;
		// The first bullet starts at the firehole Arm places at (0.3, -0.2, 0.5) and points at the
		// wall face straight ahead.
		Assert.Equal(new Vector3(0.3f, -0.2f, 0.5f), bullet.position);
		Assert.Equal((AimPoint - bullet.position).normalized, bullet.forward);
		// Turned to face -z, the camera sees no wall, and the second bullet is expected to fly
		// along the camera's view instead.
		Camera.main.transform.rotation = Quaternion.Euler(0, 180, 0);
		Tap(KeyCode.Mouse0);
		Ahead(Shots("Bullet")[1]);
		Assert.Equal(0, rack.ammoBullets);
		Assert.Equal("Ammo: 0", pistol.ammoGui.text);
		Tap(KeyCode.Mouse0);
		Assert.Equal(2, Shots("Bullet").Length);
		Assert.Equal(pistol.empty, pistol.GetComponent<AudioSource>().oneShots.Single());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Burst_guns_fire_five_bullets_for_a_whole_burst_of_ammo_and_the_spread_pistol_also_lays_a_field()
	{
		Scene.Fresh();
		Aim().transform.rotation = Quaternion.Euler(0, 180, 0);
		Level();
		var burst = Arm<GunSemiAuto>();
		var rack = OldRack(burst.gameObject);
		rack.ammoBullets = 9;
		var spread = Arm<GunPistolAutoSpread>("Pellet");
		spread.bulletField = Prefab("Field");
		spread.useAmmo = true;
		ManagerAmmoRedux.ammo = 10;
		Scene.Play();

		Tap(KeyCode.Mouse0);
		Host.Seconds(0.5f);
		Assert.Equal(5, Shots("Bullet").Length);
		Assert.All(Shots("Bullet"), Ahead);
		// Nine bullets pay for one burst of five and leave 4, too few for a second burst, which is
		// why the next tap only clicks empty.
		Assert.Equal(4, rack.ammoBullets);
		Host.Seconds(1);
		Tap(KeyCode.Mouse0);
		Assert.Equal(5, Shots("Bullet").Length);
		Assert.Equal(burst.empty, burst.GetComponent<AudioSource>().oneShots.Single());
		Tap("Fire1");
		Host.Seconds(0.7f);
		Tap("Fire2");
		Host.Seconds(0.7f);
		Tap("Fire1");
		// With 10 ammo, Fire1, Fire2 and Fire1 again give one field and five pellets, leave 0 and
		// end in a single empty click.
		Assert.Single(Shots("Field"));
		Assert.Equal(5, Shots("Pellet").Length);
		Assert.Equal("Ammo: 0", spread.ammoGui.text);
		Assert.Equal(spread.empty, spread.GetComponent<AudioSource>().oneShots.Single());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Shotgun_yaws_its_two_pellets_by_minus_and_plus_spread_angle_and_clicks_empty_without_shells()
	{
		Scene.Fresh();
		var shotgun = Arm<GunSpread>();
		var rack = OldRack(shotgun.gameObject);
		// The pellets are yawed by -20 and +20 degrees; 3 shells pay for one two-pellet shot and
		// leave 1, too few for the next.
		shotgun.spreadAngle = 20;
		rack.ammoshells = 3;
		Scene.Play();

		Tap(KeyCode.Mouse0);
		var pellets = Shots("Bullet");
		Assert.Equal(Quaternion.Euler(0, -20, 0) * Vector3.forward, pellets[0].transform.forward);
		Assert.Equal(Quaternion.Euler(0, 20, 0) * Vector3.forward, pellets[1].transform.forward);
		Assert.Equal("Ammo: 1", shotgun.ammoGui.text);
		Host.Seconds(0.7f);
		Tap(KeyCode.Mouse0);
		Assert.Equal(2, Shots("Bullet").Length);
		Assert.Equal(shotgun.empty, shotgun.GetComponent<AudioSource>().oneShots.Single());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Minigun_fires_faster_while_held_and_stops_with_an_empty_click_when_the_bullets_run_out()
	{
		Scene.Fresh();
		Aim().transform.rotation = Quaternion.Euler(0, 180, 0);
		var minigun = Arm<GunMiniGun>();
		minigun.shell = Prefab("Shell");
		var rack = OldRack(minigun.gameObject);
		rack.ammoBullets = 3;
		Scene.Play();

		// A single tap of LeftControl gives one bullet; holding Mouse0 for 2 seconds then spends
		// the other 2 of the 3 bullets, with one shell per bullet.
		Host.Press(KeyCode.LeftControl);
		Host.Step();
		Host.Release(KeyCode.LeftControl);
		Host.Seconds(1);
		Assert.Single(Shots("Bullet"));
		Host.Press(KeyCode.Mouse0);
		Host.Seconds(2);
		Assert.Equal(3, Shots("Bullet").Length);
		Assert.Equal(3, Shots("Shell").Length);
		Assert.All(Shots("Bullet"), Ahead);
		Assert.Equal(0, rack.ammoBullets);
		Assert.True(minigun.nextTime < 0.5f && !minigun.isFiring);
		Assert.Equal(minigun.empty, minigun.GetComponent<AudioSource>().oneShots.Single());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Bomb_launcher_grenade_sticks_to_the_wall_and_blows_on_Fire2_and_its_mine_blows_when_entered()
	{
		Scene.Fresh();
		Level();
		var camera = Aim();
		camera.gameObject.Add<EZCameraShake.CameraShaker>();
		var launcher = Arm<GunExplodie>();
		launcher.camera = camera;
		launcher.useAmmo = true;
		// This Prefab overload takes component types, so the grenade and mine prefabs carry their
		// own physics, collider and audio; the mine's collider is a trigger so a walker can enter
		// it.
		launcher.bullet = Prefab("Grenade", typeof(ProjectileGrenade), typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource));
		launcher.bullet.GetComponent<ProjectileGrenade>().thrust = 500;
		launcher.bullet.GetComponent<ProjectileGrenade>().gibbs = Prefab("Boom");
		launcher.miene = Prefab("Mine", typeof(Mine), typeof(SphereCollider), typeof(AudioSource));
		launcher.miene.GetComponent<SphereCollider>().isTrigger = true;
		launcher.miene.GetComponent<Mine>().explosion = Prefab("Boom");
		var walker = Scene.Obj("Walker", new Vector3(5, 0, 0));
		walker.Add<CharacterController>();
		ManagerAmmoRedux.ammo2 = 2;
		Host.MousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
		Scene.Play();

		Tap("Fire1");
		Host.Seconds(1);
		var grenade = UnityEngine.Object.FindObjectOfType<ProjectileGrenade>();
		Assert.Equal("Wall", grenade.transform.parent.name);
		Assert.True(grenade.GetComponent<Rigidbody>().isKinematic);
		Tap("Fire2");
		Assert.False(grenade);
		Assert.Single(Shots("Boom"));
		Tap(KeyCode.Mouse2);
		// Moving the CharacterController onto the dropped mine sets it off; two bombs have then
		// been spent, one grenade and one mine.
		walker.transform.position = UnityEngine.Object.FindObjectOfType<Mine>().transform.position;
		Host.Seconds(1);
		Assert.Equal(2, Shots("Boom").Length);
		Assert.Empty(Shots("Mine"));
		Assert.Equal("Bombs: 0", launcher.ammoGui.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Laser_beam_burns_what_it_hits_drains_energy_and_the_pointer_marks_the_hit()
	{
		Scene.Fresh();
		Aim();
		var laser = Arm<GunLaser>();
		var line = laser.gameObject.Add<LineRenderer>();
		laser.gameObject.Add<LaserScript>();
		// The pointer's mask holds only layer 10, the layer Aim gives the wall.
		var pointer = laser.gameObject.Add<LaserPointer>(p => { p.pointer = Scene.Obj("Dot"); p.myLaspointMask = new LayerMask { value = 1 << 10 }; });
		laser.smoke = laser.sparks = laser.debuggerpos = Scene.Obj("Fx");
		laser.smoke.Add<ParticleSystem>();
		var rack = OldRack(laser.gameObject);
		rack.ammoEnergy = 10;
		Scene.Play();
		var target = GameObject.Find("Wall").GetComponent<MainStatus>();
		Assert.False(line.enabled);

		Host.Press(KeyCode.Mouse0);
		Host.Seconds(1);
		// Arm sets droppos to the firehole at z = 0.5, so the beam ends 9 further on, at the wall
		// face at z = 9.5.
		var hit = laser.droppos.position + new Vector3(0, 0, 9);
		Assert.True(line.enabled);
		Assert.Equal(hit, line.positions[1]);
		Assert.Equal(AimPoint, pointer.pointer.transform.position);
		Assert.Equal(50, target.health);
		Assert.Equal(5, rack.ammoEnergy);
		Host.Release(KeyCode.Mouse0);
		Host.Step();
		Assert.False(line.enabled || laser.GetComponent<AudioSource>().isPlaying);
		Host.Press(KeyCode.Mouse0);
		Host.Seconds(2);
		// After 2 more seconds the energy is gone; the health read then must not change over the
		// next 0.5 seconds, so an empty laser burns nothing.
		var burnt = target.health;
		Host.Seconds(0.5f);
		Assert.Equal((0, false, burnt), (rack.ammoEnergy, line.enabled, target.health));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Charge_blaster_shot_grows_with_the_hold_and_sucking_close_water_heals_the_player()
	{
		Scene.Fresh();
		Level();
		var player = Scene.Obj("Player", tag: "Player").Add<MainStatus>(s => s.health = 50);
		// The water sits 1.5 units straight ahead of the firehole at (0.3, -0.2, 0.5), close
		// enough for Fire2 to reach.
		var water = Scene.Obj("Water", new Vector3(0.3f, -0.2f, 2), layer: 10);
		water.Add<BoxCollider>();
		var algae = water.Add<MainStatus>(s => s.health = 20);
		var blaster = Arm<GunBlasterSucker>();
		blaster.bullet.AddComponent<ProjectileRedux>();
		Scene.Play();

		Host.Press("Fire1");
		Host.Seconds(1);
		Host.Release("Fire1");
		Host.Step();
		var shot = GameObject.Find("NewBullet").GetComponent<ProjectileRedux>();
		// Holding Fire1 for 1 second is expected to give power 13, with the shot's scale growing
		// as 0.2 × power / 7, about 0.371.
		Assert.Equal(13, shot.power, 3);
		Assert.Equal(0.2f * 13 / 7, shot.transform.localScale.x, 3);
		Assert.Equal(5, blaster.charge);
		Tap("Fire2");
		// Sucking takes 8 from the water's 20 and gives the player 10.
		Assert.Equal(12, algae.health);
		Assert.Equal(60, player.health);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Energy_gun_recharges_after_a_shot_while_its_second_mode_has_no_cooldown_and_dual_plasma_alternates_barrels()
	{
		Scene.Fresh();
		Level();
		var energy = Arm<GunEnergy>("Bolt");
		energy.useAmmo = true;
		ManagerAmmoRedux.ammo3 = 3;
		var plasma = Arm<GunDualPlasma>("Plasma");
		plasma.firehole2 = Scene.Obj("Hole2", new Vector3(-0.3f, -0.2f, 0.5f), plasma.transform).transform;
		var rack = OldRack(plasma.gameObject);
		rack.ammoBullets = 5;
		Scene.Play();

		Tap("Fire1");
		Tap("Fire1");
		// The second Fire1 comes during the recharge, so only one bolt exists; after a second the
		// gun is ready again.
		Assert.Single(Shots("Bolt"));
		Host.Seconds(1);
		Assert.True(energy.ready);
		Tap("Fire2");
		Tap("Fire2");
		Tap("Fire2");
		Assert.Equal(3, Shots("Bolt").Length);
		// Fire2 has no cooldown: three taps make two more bolts, using up the last of the 3 ammo,
		// and the third tap ends in an empty click.
		Assert.Equal(energy.empty, energy.GetComponent<AudioSource>().oneShots.Last());
		Host.Press(KeyCode.Mouse0);
		Host.Seconds(1.2f);
		var shots = Shots("Plasma");
		Assert.Equal(plasma.firehole.position, shots[0].transform.position);
		Assert.Equal(plasma.firehole2.position, shots[1].transform.position);
		Assert.Equal(2, shots.Length);
		// The two plasma shots leave alternately from firehole and the mirrored firehole2, and 5
		// bullets fall to 1, two per shot.
		Assert.Equal(1, rack.ammoBullets);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Key_in_hand_opens_the_lock_and_its_door_once_and_without_it_the_lock_stays_shut()
	{
		Scene.Fresh();
		Level();
		Scene.Obj("Player", tag: "Player");
		var door = Scene.Obj("Door", new Vector3(0, 0, 4));
		door.Add<AudioSource>();
		door.Add<SimpleDoor>();
		var keylock = Scene.Obj("Lock", new Vector3(0, 0, 2)).Add<Keylock>(k => { k.targetToActivate = door; k.sndLocked = new AudioClip(); k.sndUnlock = new AudioClip(); });
		var audio = keylock.gameObject.Add<AudioSource>();
		var key = Scene.Obj("Key");
		key.Add<AudioSource>();
		key.Add<GunKey>();
		Scene.Play();
		// The key is switched off after Play, so the first Fire1 happens with no key in hand.
		key.SetActive(false);

		Tap("Fire1");
		Assert.Equal(keylock.sndLocked, audio.oneShots.Single());
		key.SetActive(true);
		Tap("Fire1");
		Assert.Equal(keylock.sndUnlock, audio.oneShots.Last());
		Assert.Equal(0.3f, key.transform.localPosition.z, 3);
		Host.Seconds(1.1f);
		Assert.Equal(2.3f, door.transform.position.y, 3);
		// A further Fire1 after the door has opened gets the locked sound again, so the lock opens
		// only once.
		Tap("Fire1");
		Assert.Equal(keylock.sndLocked, audio.oneShots.Last());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Health_items_heal_the_player_and_the_touch_pickup_stops_at_100()
	{
		Scene.Fresh();
		Level();
		var player = Scene.Obj("Player", tag: "Player", layer: 10);
		player.Add<CharacterController>();
		var status = player.Add<MainStatus>(s => s.health = 90);
		var pack = Arm<GunHealthpack>();
		ManagerAmmoRedux.ammo6 = 1;
		GameManager.pickups = 0;
		var kit = Box<HealthPickupRedux>();
		var medipack = Scene.Obj("Medipack", new Vector3(5, 0, 0));
		medipack.Add<BoxCollider>();
		medipack.Add<PickupHealth>();
		Scene.Play();

		// The HealthPickupRedux trigger sits at the origin, around the player, so on the first
		// frame it heals 90 up to 100 and counts one pickup.
		Assert.Equal(100, status.health);
		Assert.Equal(1, GameManager.pickups);
		status.health = 40;
		Tap("Fire1");
		// One band aid heals 10 and is the only one, so the second use clicks empty.
		Assert.Equal(50, status.health);
		Assert.Equal("Band Aid: 0", pack.ammoGui.text);
		Tap("Fire1");
		Assert.Equal(pack.empty, pack.GetComponent<AudioSource>().oneShots.Last());
		player.transform.position = medipack.transform.position;
		Host.Step();
		// Stepping onto the medipack heals 20, from 50 to 70.
		Assert.Equal(70, status.health);
		Assert.False(kit || medipack);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void A_click_swings_the_melee_damager_drops_the_object_and_launches_the_spear_at_the_point_under_the_crosshair()
	{
		Scene.Fresh();
		Aim();
		var bat = Scene.Obj("Bat");
		var animation = bat.Add<Animation>();
		var melee = bat.Add<GunMeele>(g => g.damager = Scene.Obj("Damager"));
		var dropper = Arm<GunDropStuff>("Crate");
		var aim = Arm<RaycastAim>("Spear");
		aim.target = Scene.Obj("Marker").transform;
		Scene.Play();
		melee.damager.SetActive(false);

		Tap(KeyCode.Mouse0);
		Assert.Equal("test", animation.playing);
		Host.Seconds(0.2f);
		// The damager comes on within 0.2 seconds of the swing and is off again, with the weapon
		// ready, 0.5 seconds later.
		Assert.True(melee.damager.activeSelf);
		Host.Seconds(0.5f);
		Assert.True(melee.ready && !melee.damager.activeSelf);
		Assert.Equal(dropper.droppos.position, Shots("Crate").Single().transform.position);
		Assert.Equal(AimPoint, aim.target.position);
		Assert.Equal((AimPoint - aim.firehole.position).normalized, Shots("Spear").Single().transform.forward);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Weapon_manager_fills_its_inventory_switches_by_the_gui_buttons_and_Shot_fires_the_current_weapon()
	{
		Scene.Fresh();
		var manager = Scene.Obj("Hands").Add<WeaponManager>(w => w.WeaponDatabase = new List<Weapon> { Model("Rifle", "Bullet"), Model("Launcher", "Rocket"), Model("Knife", "Slash") });
		var pickup = Scene.Obj("Crate").Add<Pickup>(p => p.WeaponId = 1);
		pickup.gameObject.Add<BoxCollider>();
		Scene.Play();

		Assert.Equal(new[] { 0, 1, 2 }, manager.Inventory.Select(w => w.Id));
		Assert.Equal("Rifle(Clone)", manager.WeaponScript.name);
		Host.Click("Shot");
		Host.Step();
		// Model puts the rifle's spawnpoint at local (0, 0, 1) under a model at the origin, so its
		// bullet appears at Vector3.forward.
		Assert.Equal(Vector3.forward, Shots("Bullet").Single().transform.position);
		Host.Click("Launcher");
		Host.Step();
		Host.Click("Shot");
		Host.Step();
		Assert.Null(GameObject.Find("Rifle(Clone)"));
		Assert.Single(Shots("Rocket"));
		// Clicking the pickup with WeaponId 1 adds the launcher, the database's second entry, to
		// the end of the inventory.
		Scene.Click(pickup.gameObject);
		Assert.Equal("Launcher", manager.Inventory.Last().Name);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Builds a weapon prefab whose WeaponGun fires the tagged projectile from a child Spawnpoint
	/// one unit ahead.
	/// </summary>
	static Weapon Model(string name, string projectile)
	{
		var model = Scene.Obj(name);
		Scene.Obj("Spawnpoint", Vector3.forward, model.transform);
		model.Add<WeaponGun>(w => w.Projectile = Prefab(projectile));
		return new Weapon { Name = name, Prefab = Host.Prefab(model) };
	}

	/// <summary>
	/// Makes one gun object under the rack and one icon per flag; active icons are tinted red and
	/// inactive ones blue, the colours the first test checks.
	/// </summary>
	static ManagerGunsRedux Rack(params bool[] gotWeapon)
	{
		var rack = Scene.Obj("Gunholder");
		rack.Add<AudioSource>();
		rack.Add<Animator>();
		rack.Add<ManagerAmmoRedux>();
		return rack.Add<ManagerGunsRedux>(m =>
		{
			m.gotWeapon = gotWeapon;
			m.guns = gotWeapon.Select(g => Scene.Obj("Gun", parent: rack.transform)).ToArray();
			m.gunSprites = gotWeapon.Select(g => Scene.Obj("Icon").Add<Image>().gameObject).ToArray();
			m.activeColor = Color.red;
			m.inactiveColor = Color.blue;
			m.unavailable = new AudioClip();
			m.gunswapp = new AudioClip();
		});
	}

	/// <summary>
	/// Moves the given guns under the rack, starts the index at the last slot, marks no slot
	/// collected, and gives each gun an icon plus an active and an inactive sprite.
	/// </summary>
	static ManagerGuns OldRack(params GameObject[] guns)
	{
		var rack = Scene.Obj("Gunholder");
		rack.Add<AudioSource>();
		foreach (var gun in guns) gun.transform.SetParent(rack.transform, false);
		return rack.Add<ManagerGuns>(m =>
		{
			m.guns = guns;
			m.indexer = guns.Length - 1;
			m.gotWeapon = new bool[guns.Length];
			m.guiGunSpriteholder = guns.Select(g => Scene.Obj("Icon").Add<Image>()).ToArray();
			m.activeSprite = guns.Select(g => new Sprite()).ToArray();
			m.inactiveSprite = guns.Select(g => new Sprite()).ToArray();
		});
	}

	/// <summary>A gun with a sound, a firehole at (0.3, -0.2, 0.5), a muzzle, a light, an ammo text and a shot prefab tagged shot.</summary>
	static T Arm<T>(string shot = "Bullet") where T : Component
	{
		var gun = Scene.Obj(typeof(T).Name);
		gun.Add<AudioSource>();
		var muzzle = Scene.Obj("Muzzle", parent: gun.transform);
		muzzle.Add<MeshRenderer>();
		var c = gun.Add<T>();
		Wire(c, "firehole bulletStart PlayerFront auswurf barrel droppos", Scene.Obj("Firehole", new Vector3(0.3f, -0.2f, 0.5f), gun.transform).transform);
		Wire(c, "muzzle lighter", muzzle);
		Wire(c, "bullet bullet2 bulletField miene objekt spear", Prefab(shot));
		Wire(c, "licht", gun.Add<Light>());
		Wire(c, "ammoGui", gun.Add<Text>());
		Wire(c, "empty", new AudioClip());
		return c;
	}

	/// <summary>
	/// A field is set only if the component has a public instance field of that name, and other
	/// names are skipped, so the same name lists fit every gun class; all the firehole-style fields
	/// share one Transform and all the shot fields one prefab.
	/// </summary>
	static void Wire(Component c, string fields, object value)
	{
		foreach (var field in fields.Split(' ')) c.GetType().GetField(field)?.SetValue(c, value);
	}

	static T Box<T>(Action<T> wire = null) where T : Component
	{
		var box = Scene.Obj(typeof(T).Name);
		box.Add<BoxCollider>(c => c.isTrigger = true);
		return box.Add(wire);
	}

	static Camera Aim()
	{
		var wall = Scene.Obj("Wall", new Vector3(0, 0, 10), layer: 10);
		wall.Add<BoxCollider>(b => b.size = new Vector3(20, 20, 1));
		wall.Add<MainStatus>();
		return Scene.Obj("Camera", tag: "MainCamera").Add<Camera>();
	}

	static GameController Level()
	{
		var gc = ScriptableObject.CreateInstance<GameController>();
		gc.levels = new[] { ScriptableObject.CreateInstance<LevelObject>() };
		PlayerPrefs.SetString("Level0", "00000000");
		Scene.Obj("Level").Add<LevelManager>(l => { l.gc = gc; l.currentLevel = gc.levels[0]; l.tabPanel = Scene.Obj("Tab"); l.escapePanel = Scene.Obj("Esc"); });
		return gc;
	}

	static GameObject Prefab(string tag, params Type[] components)
	{
		var prefab = Scene.Prefab(tag, components);
		prefab.tag = tag;
		return prefab;
	}

	static GameObject[] Shots(string tag) => GameObject.FindGameObjectsWithTag(tag);

	/// <summary>The shot flies along the camera's view.</summary>
	static void Ahead(GameObject shot) => Assert.True(Vector3.Angle(Camera.main.transform.forward, shot.transform.forward) < 1);

	/// <summary>
	/// Press, step, release, step: the key is down for exactly one frame and up on the next, so
	/// key-down and key-up each fall on their own frame.
	/// </summary>
	static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Step();
		Host.Release(key);
		Host.Step();
	}

	static void Tap(string button)
	{
		Host.Press(button);
		Host.Step();
		Host.Release(button);
		Host.Step();
	}

	/// <summary>
	/// The axis holds the value for one frame and is reset to 0 without a further step.
	/// </summary>
	static void Scroll(string axis, float value)
	{
		Host.Axis(axis, value);
		Host.Step();
		Host.Axis(axis, 0);
	}
}
