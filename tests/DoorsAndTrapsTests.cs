/*
 * Each test builds a scene around a player tagged Player with a CharacterController, drives it by
 * teleporting it (Walk), pressing interact for one frame (Interact), or clicking and looking at
 * objects through Scene, then checks positions, activity, texts and one-shots. Make gives every
 * prop an AudioSource and a MeshRenderer, plus a trigger BoxCollider when it is a zone. Timings
 * are asserted in frames or in seconds, and several steps depend on the player standing close
 * enough to the switch or door it uses.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DoorsAndTrapsTests
{
	static readonly AudioClip Clip = new AudioClip();

	static GameObject Begin(Vector3 at, int layer = 0)
	{
		Scene.Fresh();
		var player = Scene.Obj("player", at, tag: "Player", layer: layer);
		player.Add<CharacterController>();
		return player;
	}

	/// <summary>
	/// The positional arguments are x, y, z in that order, so Make("Door", 0, 5) stands at height 5
	/// while Make("Button", 0, 0, 5) stands 5 ahead along z.
	/// </summary>
	static GameObject Make(string name, float x, float y = 0, float z = 0, bool zone = false)
	{
		var g = Scene.Obj(name, new Vector3(x, y, z));
		g.Add<AudioSource>();
		g.Add<MeshRenderer>();
		if (zone) g.Add<BoxCollider>().isTrigger = true;
		return g;
	}

	static GameObject Off(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static void Walk(GameObject player, float x, float z = 0)
	{
		player.transform.position = new Vector3(x, 0, z);
		Host.Frames(2);
	}

	static void Interact()
	{
		// The input is held for exactly one frame, so each call counts as a single press.
		Host.Press("interact");
		Host.Frames(1);
		Host.Release("interact");
	}

	[Fact]
	public void Doors_and_the_elevator_open_for_the_player_and_close_again()
	{
		var player = Begin(new Vector3(0, 0, -10));
		var autoLeaf = Scene.Obj("AutoLeaf");
		Make("DoorAuto", 0, zone: true).Add<DoorAuto>(d => { d.myDoor = autoLeaf; d.newPosition = Scene.Obj("AutoOpen", new Vector3(0, 3, 0)).transform; });
		var betterLeaf = Make("BetterLeaf", 10);
		var better = Make("DoorBetter", 10, zone: true).Add<DoorBetter>(d => { d.doorObject = betterLeaf; d.target = Scene.Obj("BetterOpen", new Vector3(10, 3, 0)).transform; d.autoclose = true; });
		var slide = Make("SimpleDoor", 20).Add<SimpleDoor>(d => d.once = false);
		var locked = Make("LockedDoor", 21).Add<SimpleDoor>(d => { d.remote = true; d.sndLocked = Clip; });
		var jump = Make("SimpleDoorMore", 22).Add<SimpleDoorMore>();
		var remote = Make("RemoteDoorMore", 18).Add<SimpleDoorMore>(d => d.remote = true);
		jump.gameObject.Add<BoxCollider>();
		remote.gameObject.Add<BoxCollider>();
		var info = Scene.Obj("Info", tag: "info").Add<Text>();
		var lift = Scene.Obj("Lift", new Vector3(0, -20, 0)).Add<elevatorBetter>(e => e.target = Scene.Obj("LiftTop", new Vector3(0, -10, 0)).transform);

		Scene.Play(125);
		// After 125 frames the lift is expected halfway, at y -15, between its start at -20 and
		// its target at -10.
		Assert.Equal(-15, lift.transform.position.y, 2);
		Walk(player, 0);
		// The auto door's leaf moves to its open point while the player is in the zone at x 0 and
		// returns to the origin once the player walks on to x 10.
		Assert.Equal(new Vector3(0, 3, 0), autoLeaf.transform.position);
		Walk(player, 10);
		Assert.Equal(Vector3.zero, autoLeaf.transform.position);
		// Space is held for a single 0.04 s step while the player stands in the DoorBetter zone;
		// the leaf is expected open within 2 s and, with autoclose, closed again 5 s later.
		Host.Press(KeyCode.Space);
		Host.Step(0.04f);
		Host.Release(KeyCode.Space);
		Host.Seconds(2);
		Assert.Equal(new Vector3(10, 3, 0), betterLeaf.transform.position);
		Host.Seconds(5);
		Assert.Equal(new Vector3(10, 0, 0), betterLeaf.transform.position);
		Assert.Equal(DoorBetter.doorStates.closed, better.currentState);
		// From (20, 0, -2) one Interact reaches the sliding door at x 20 and the locked door at x
		// 21: the first rises 2.3 and comes back on the second press, while the locked one only
		// plays sndLocked, once per press.
		Walk(player, 20, -2);
		Interact();
		Host.Seconds(1.2f);
		Assert.Equal(new Vector3(20, 2.3f, 0), slide.transform.position);
		Interact();
		Host.Seconds(1.2f);
		Assert.Equal(new Vector3(20, 0, 0), slide.transform.position);
		Assert.Equal(new[] { Clip, Clip }, locked.GetComponent<AudioSource>().oneShots);
		Assert.Equal(new Vector3(21, 0, 0), locked.transform.position);
		// Clicking raises the plain SimpleDoorMore by 2.3, while the remote one stays put and
		// writes its hint into the text tagged info.
		Scene.Click(jump.gameObject);
		Scene.Click(remote.gameObject);
		Assert.Equal(new Vector3(22, 2.3f, 0), jump.transform.position);
		Assert.Equal(new Vector3(18, 0, 0), remote.transform.position);
		Assert.Equal("There must be a button or something.", info.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Resetting_door_closes_once_after_its_wait_and_stays_closed()
	{
		Begin(new Vector3(0, 0, -2));
		var door = Make("Door", 0).Add<SimpleDoor>(d => d.doReset = true);
		Scene.Play();
		Interact();
		Host.Seconds(1.2f);
		Assert.Equal(new Vector3(0, 2.3f, 0), door.transform.position);
		// With doReset the door is expected back down within 12 s and isResetting cleared, so it
		// closes only once.
		Host.Seconds(12);
		Assert.Equal(Vector3.zero, door.transform.position);
		Assert.False(door.isResetting);
	}

	[Fact]
	public void Switches_plates_and_relays_drive_doors_lights_forcefields_and_bridges()
	{
		var player = Begin(new Vector3(0, 0, -10));
		var door = Make("Door", 0, 5).Add<SimpleDoor>();
		var button = Make("Button", 0, 0, 5).Add<MouseClickButton>(b => b.targetToActivate = door.gameObject);
		var lamp = Make("Lamp", 10, 5);
		var bulb = lamp.Add<Light>();
		bulb.enabled = false;
		lamp.Add<TriggerLight>(l => l.toggle = true);
		Make("LampSwitch", 10, 0, 1).Add<MouseClickButtonTrigger>(b => b.targetToActivate = lamp);
		var bridge = Make("Bridge", 10, 10).Add<LightbridgeObjectScaler>();
		var relay = Make("Relay", 10, 20).Add<TriggerRelay>(r => r.targetToActivate = bridge.gameObject);
		Make("BridgeSwitch", 10, 0, -1).Add<MouseClickButtonTrigger>(b => b.targetToActivate = relay.gameObject);
		var field = Make("Field", 20, 5).Add<Forcefield>();
		field.gameObject.Add<BoxCollider>();
		var plate = Make("Plate", 20, zone: true).Add<triggerStepActivateDoor>(p => p.targetToActivate = field.gameObject);
		GameObject a = Scene.Obj("A"), b = Scene.Obj("B");
		Make("Puzzle", 30, zone: true).Add<triggerPuzzleSwitch>(p => { p.targetA = a; p.targetB = b; });
		var clicked = Make("Clicked", 40).Add<receiver>();
		var hit = Make("Hit", 50, zone: true).Add<receiver>();
		var latte = Scene.Obj("latte", new Vector3(50, 0, 0));
		latte.Add<BoxCollider>();
		latte.Add<Rigidbody>(r => r.useGravity = false);
		button.gameObject.Add<BoxCollider>();
		clicked.gameObject.Add<BoxCollider>();

		Scene.Play();
		// The button opens the door standing at height 5 to 7.3; the clicked receiver and the one
		// whose zone holds the body named latte are both expected to be destroyed.
		Scene.Click(button.gameObject);
		Scene.Click(clicked.gameObject);
		Host.Seconds(1.2f);
		Assert.Equal(new Vector3(0, 7.3f, 0), door.transform.position);
		Assert.True(clicked == null && hit == null);
		// Standing at (10, 0, 0) puts both switches, at z = 1 and z = -1, in reach, so one press
		// lights the bulb and starts the relay.
		Walk(player, 10);
		Interact();
		Host.Frames(1);
		Assert.True(bulb.enabled);
		Assert.False(bridge.rend.enabled);
		// The bridge stays hidden right after the press and is expected shown, with a z scale of
		// 3, 3.5 s later.
		Host.Seconds(3.5f);
		Assert.True(bridge.rend.enabled);
		Assert.Equal(3, bridge.transform.localScale.z);
		// Stepping on the plate switches off the forcefield's renderer and collider and removes
		// the plate itself.
		Walk(player, 20);
		Assert.False(field.rend.enabled || field.coll.enabled);
		Assert.True(plate == null);
		Walk(player, 30);
		Assert.True(a.activeSelf && !b.activeSelf);
		// Leaving the puzzle zone and entering it again swaps which of A and B is active.
		Walk(player, 30, -10);
		Walk(player, 30);
		Assert.True(!a.activeSelf && b.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Light_switch_turns_its_lamp_off_on_the_first_click_and_on_on_the_second()
	{
		Begin(Vector3.zero);
		var lamp = Scene.Obj("Lamp");
		lamp.Add<receiverLight>();
		var lightSwitch = Make("LightSwitch", 1).Add<MouseClickButtonLight>(s => s.targetToActivate = lamp);
		lightSwitch.gameObject.Add<BoxCollider>();
		Scene.Play();
		// The lamp starts active, so the first click turns it off and the second back on.
		Scene.Click(lightSwitch.gameObject);
		Assert.False(lamp.activeSelf);
		Scene.Click(lightSwitch.gameObject);
		Assert.True(lamp.activeSelf);
	}

	[Fact]
	public void Airlock_button_runs_the_gas_sequence_and_shows_then_hides_its_forcefield()
	{
		Begin(Vector3.zero);
		GameObject field = Off("EmpField"), redLight = Off("RedLight");
		var fieldSwitch = Make("FieldSwitch", 0, 10).Add<ReceivDamageField>(f => { f.target = field; f.toggle = true; });
		fieldSwitch.gameObject.Add<BoxCollider>();
		var info = Scene.Obj("Info", tag: "info").Add<Text>();
		var airlock = Make("Airlock", 0, 20).Add<SimpleDoorMore>();
		Make("GasButton", 1).Add<buttonGassSchleuse>(g => { g.targetA = airlock.gameObject; g.targetB = fieldSwitch.gameObject; g.redlite = redLight; });
		GameManager.gasdamage = false;
		Scene.Play();
		// The forcefield switch reacts on the next frame; the red light, gas damage and the
		// airlock rise to 22.3 come only after about six seconds.
		Interact();
		Host.Frames(1);
		Assert.True(field.activeSelf);
		Host.Seconds(6.1f);
		Assert.True(redLight.activeSelf && GameManager.gasdamage);
		Assert.Equal(new Vector3(0, 22.3f, 0), airlock.transform.position);
		// A second press undoes all of it after the same wait.
		Interact();
		Host.Seconds(6.1f);
		Assert.False(field.activeSelf || redLight.activeSelf || GameManager.gasdamage);
		Assert.Equal(new Vector3(0, 20, 0), airlock.transform.position);
		// Looking at the forcefield switch writes its warning into the info text; resetting
		// Host.MousePosition is expected to blank it to a single space.
		Scene.Look(fieldSwitch.gameObject);
		Host.Step();
		Assert.Equal("Warning Forcefield", info.text);
		Host.MousePosition = Vector3.zero;
		Host.Step();
		Assert.Equal(" ", info.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Zones_show_and_hide_level_parts_and_pickups_spin_and_vanish_on_touch()
	{
		var player = Begin(new Vector3(0, 0, -10));
		var hall = Off("Hall");
		var step = Make("Step", 0, zone: true).Add<triggerStepSimple>(t => t.target = hall);
		var room = Scene.Obj("Room");
		Make("Doorway", 10, zone: true).Add<triggerInOnExitOff>(t => t.target = room);
		GameObject sectionA = Scene.Obj("SectionA"), sectionB = Off("SectionB");
		var border = Make("Border", 20, zone: true).Add<triggerLevelAbschnitt>(t => { t.turnMeOn = sectionB; t.turnMeOff = sectionA; });
		var chip = Scene.Obj("Chip", new Vector3(30, 0, 0));
		chip.Add<BoxCollider>();
		chip.Add<TriggerPickupDestroy>();

		// After 50 frames the room's triggerInOnExitOff has hidden it and the chip has turned to
		// yaw 10.
		Scene.Play(50);
		Assert.False(room.activeSelf);
		Assert.Equal(10, chip.transform.eulerAngles.y, 1);
		Walk(player, 0);
		Assert.True(hall.activeSelf && step == null);
		Walk(player, 10);
		Assert.True(room.activeSelf);
		Walk(player, 20);
		// Leaving the doorway for the border at x 20 hides the room again, swaps section A for
		// section B and removes the border.
		Assert.False(room.activeSelf || sectionA.activeSelf);
		Assert.True(sectionB.activeSelf && border == null);
		Walk(player, 30);
		Assert.True(chip == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Hazards_hurt_kill_slide_explode_and_switch_on_their_timers()
	{
		var player = Begin(Vector3.zero, layer: 10);
		var status = player.Add<MainStatus>();
		Make("Lava", 0, zone: true).Add<DamageLava>();
		var kill = Make("KillVolume", 10, zone: true).Add<TriggerKill>();
		var crate = Scene.Obj("Crate", new Vector3(10, 2, 0));
		crate.Add<BoxCollider>();
		crate.Add<Rigidbody>();
		var barrier = Scene.Obj("Barrier", new Vector3(20, 0, 0)).Add<TrapBarrierMover>(t => { t.strecke = 1; t.transform.rotation = Quaternion.Euler(0, 90, 0); });
		var mine = Scene.Obj("Wallmine", new Vector3(30, 0, 0));
		mine.Add<LineRenderer>();
		mine.Add<Wallmine>(w => w.explosion = Scene.Prefab("Boom"));
		var vent = Make("Vent", 40, zone: true);
		var valve = vent.Add<Animator>();
		vent.Add<ventileBlow>(v => { v.souOpen = Clip; v.spawn = Scene.Prefab("Puff"); });
		var weld = Off("Weld");
		Scene.Obj("Welder").Add<WelderOnOff>(w => w.target = weld);
		var sparks = Scene.Prefab("Sparks");
		sparks.tag = "sparks";
		var sphere = Scene.Obj("Sphere", new Vector3(60, 0, 0));
		var obstacle = Scene.Obj("Obstacle").Add<EnergyObstacle>(o => { o.laserSphere = sphere.transform; o.sizeGoal = Vector3.one * 2; o.lifeTime = 2; o.sparks = sparks; });

		// The barrier faces yaw 90, so its forward is +x: after 20 frames it is at x 20.8, and 10
		// frames later back below 20.3.
		Scene.Play(20);
		Assert.Equal(20.8f, barrier.transform.position.x, 2);
		Host.Frames(10);
		Assert.True(barrier.transform.position.x < 20.3f);
		// By 80 frames the lava has left the player at 90 health, the falling crate and the kill
		// volume are both gone, and the laser sphere has reached its size goal.
		Host.Frames(50);
		Assert.Equal(90, status.health);
		Assert.True(crate == null && kill == null);
		Assert.Equal(Vector3.one * 2, sphere.transform.localScale);
		// Coming within 5 units of the wall mine destroys it and leaves a Boom clone.
		Walk(player, 30, 5);
		Assert.True(mine == null && GameObject.Find("Boom(Clone)"));
		Walk(player, 40);
		// The vent opens its valve and puts a Puff clone 0.6 above itself, with one open sound.
		Assert.True(valve.GetBool("blow") && GameObject.Find("Puff(Clone)").transform.position == new Vector3(40, 0.6f, 0));
		Assert.Equal(new[] { Clip }, vent.GetComponent<AudioSource>().oneShots);
		Assert.False(weld.activeSelf);
		// The welder's target is off at this point, is expected on 2.5 s after the player walks
		// away, and off again 2 s later.
		Walk(player, 0, -10);
		Host.Seconds(2.5f);
		Assert.True(weld.activeSelf);
		Assert.Equal(90, status.health);
		Assert.True(obstacle == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("sparks"));
		Host.Seconds(2);
		Assert.False(weld.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Movers_follow_their_paths_turn_to_their_target_and_place_at_random()
	{
		Begin(new Vector3(0, 0, -10));
		var pusherY = Scene.Obj("PusherY").Add<PusherCubeY>();
		var pusherZ = Scene.Obj("PusherZ", new Vector3(10, 0, 0)).Add<PusherCubeZ>();
		var pingPong = Scene.Obj("PingPong", new Vector3(20, 0, 0)).Add<PingPongMove>();
		var rail = Scene.Obj("Rail", new Vector3(30, 0, 0)).Add<RailMoveWalker>(r => { r.speed = 2; r.startpos = Scene.Obj("RailStart", new Vector3(30, 0, 0)).transform; r.endpos = Scene.Obj("RailEnd", new Vector3(30, 0, 4)).transform; });
		var orbit = Scene.Obj("Orbit", new Vector3(41, 0, 0)).Add<rotateAround>(o => o.myAxis = Scene.Obj("Axis", new Vector3(40, 0, 0)).transform);
		var look = Scene.Obj("Look", new Vector3(50, 0, 0)).Add<SmoothLookAt>(l => l.target = Scene.Obj("LookTarget", new Vector3(60, 0, 0)).transform);
		GameObject crate = Scene.Prefab("Crate"), barrel = Scene.Prefab("Barrel");
		crate.tag = barrel.tag = "placed";
		Scene.Obj("Placement", new Vector3(70, 1, 0)).Add<PlacementRandom>(p => p.toPlaceThis = new[] { crate, barrel });

		// After 25 frames each mover is expected one unit along its axis, the rail at z 1 of its 0
		// to 4 track, and exactly one of the two prefabs placed at the placement point.
		Scene.Play(25);
		Assert.Equal(new Vector3(1, 0, 0), pusherY.transform.position);
		Assert.Equal(new Vector3(10, 0, 1), pusherZ.transform.position);
		Assert.Equal(new Vector3(20, 1, 0), pingPong.transform.position);
		Assert.Equal(1, rail.transform.position.z, 1);
		Assert.Equal(new Vector3(70, 1, 0), Assert.Single(GameObject.FindGameObjectsWithTag("placed")).transform.position);
		// After 200 more frames the rail has turned back below z 1.5, the orbit has swung a
		// quarter turn from (41, 0, 0) to (40, 0, -1), and the looker faces +x toward its target.
		Host.Frames(200);
		Assert.True(rail.transform.position.z < 1.5f);
		Assert.True((orbit.transform.position - new Vector3(40, 0, -1)).magnitude < 0.01f);
		Assert.True((look.transform.forward - Vector3.right).magnitude < 0.01f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Switch_does_nothing_out_of_reach_and_ignores_presses_while_time_locked()
	{
		// At 3 units the switch is out of reach and a press does nothing.
		var player = Begin(new Vector3(0, 0, 3));
		var door = Make("Door", 0, 10).Add<SimpleDoorMore>();
		Make("TimedSwitch", 0).Add<MouseClickButtonTrigger>(b => { b.targetToActivate = door.gameObject; b.timeLock = true; });
		Scene.Play();
		Interact();
		Host.Frames(1);
		Assert.False(door.open);
		Walk(player, 0, 1);
		// Two presses in a row open the door only once, because the time lock swallows the second.
		Interact();
		Interact();
		Host.Frames(1);
		Assert.True(door.open);
		// Once two seconds have passed, the lock is over and a press closes the door again.
		Host.Seconds(2);
		Interact();
		Host.Frames(1);
		Assert.False(door.open);
	}

	[Fact]
	public void Player_zones_ignore_other_bodies()
	{
		Begin(new Vector3(0, 0, -10));
		var crate = Scene.Obj("crate");
		crate.Add<BoxCollider>();
		crate.Add<Rigidbody>(r => r.useGravity = false);
		var status = crate.Add<MainStatus>();
		var door = Make("DoorAuto", 0, zone: true).Add<DoorAuto>(d => { d.myDoor = Scene.Obj("Leaf"); d.newPosition = d.transform; });
		var section = Off("Section");
		Make("Border", 0, zone: true).Add<triggerLevelAbschnitt>(t => t.turnMeOn = section);
		Make("Lava", 0, zone: true).Add<DamageLava>();
		// The untagged crate sits in the door zone, the border and the lava for 100 frames without
		// opening, showing or losing any health.
		Scene.Play(100);
		Assert.False(door.isOpen || section.activeSelf);
		Assert.Equal(100, status.health);
	}
}
