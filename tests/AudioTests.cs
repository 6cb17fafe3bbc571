/*
 * Tests the sound scripts in small scenes: a Player body moved by Walk, trigger zones that hold
 * the script under test beside a disabled AudioSource, a ball dropped onto a floor, and a
 * clickable button. The first test follows the music manager into action music, through two mail
 * pickups and out to the exit; the other two check which entries, impacts and clicks give
 * one-shots and which are ignored.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class AudioTests
{
	static readonly AudioClip voice = new AudioClip(), bounce = new AudioClip();

	static AudioSource Source(GameObject g, bool on = true) => g.Add<AudioSource>(s => { s.clip = new AudioClip(); s.enabled = on; });

	static GameObject Player()
	{
		// Tagged Player and placed at z = 50, away from the zones the tests put at z = 0 and z =
		// 20; gravity is off on its Rigidbody so its height does not change between walks.
		var player = Scene.Obj("Player", new Vector3(0, 0, 50), tag: "Player");
		player.Add<BoxCollider>();
		player.Add<Rigidbody>(r => r.useGravity = false);
		return player;
	}

	/// <summary>A trigger zone with a silent AudioSource and the script.</summary>
	static T Zone<T>(Vector3 at, Action<T> wire) where T : Component
	{
		var zone = Scene.Obj(typeof(T).Name, at);
		zone.Add<BoxCollider>(b => b.isTrigger = true);
		zone.Add<MeshRenderer>();
		Source(zone, false);
		return zone.Add(wire);
	}

	static void Walk(GameObject player, Vector3 to)
	{
		// Teleports the body and runs one Host.Step, and the asserts right after each call expect
		// the zone's response from that single step.
		player.transform.position = to;
		Host.Step();
	}

	/// <summary>A ball falling at speed onto a floor, with both impact sounds.</summary>
	static GameObject Ball(float speed)
	{
		// Ball and floor share z = 20 with the ball 2 above; with gravity off, its set speed alone
		// carries it down. The tests drop it at 10, expecting both the voice and bounce clips, and
		// at 3, expecting only the bounce.
		var ball = Scene.Obj("Ball", new Vector3(0, 2, 20));
		ball.Add<SphereCollider>();
		ball.Add<Rigidbody>(r => { r.useGravity = false; r.velocity = Vector3.down * speed; });
		ball.Add<CollisPLaySound>(c => c.audSteps = new[] { voice });
		ball.Add<onCollisSound>(c => c.bounce = bounce);
		Source(ball);
		Scene.Obj("Floor", new Vector3(0, 0, 20)).Add<BoxCollider>();
		return ball;
	}

	static GameObject Button()
	{
		var button = Scene.Obj("Button", new Vector3(5, 0, 0));
		button.Add<BoxCollider>();
		Source(button);
		button.Add<playAudioOnce>(p => p.mySoundTest = voice);
		return button;
	}

	static Text Label(GameObject panel) => Scene.Obj("Text", parent: panel.transform).Add<Text>();

	[Fact]
	public void Music_turns_to_action_and_back_logs_duck_it_and_the_exit_plays_its_jingle()
	{
		Scene.Fresh();
		// These are static fields, so they keep whatever earlier tests set and are cleared first.
		ManagerAudio.inExit = ManagerAudio.logreading = false;
		PlayerPrefs.SetFloat("ppMusic", 5);
		var music = Scene.Obj("Music");
		AudioSource calm = Source(music), action = Source(music, false), shots = music.Add<AudioSource>();
		var manager = music.Add<ManagerAudio>(m => m.exiting = bounce);
		var player = Player();
		var panel = Scene.Obj("MailPanel");
		var window = panel.Add<MailWindow>(w => { w.adressHolder = Label(panel); w.txtHolder1 = Label(panel); w.txtHolder2 = Label(panel); w.txtHolder3 = Label(panel); w.imageHolder = panel.Add<Image>(); });
		var mixer = new AudioMixer();
		var log = Zone<MailPickupDerived>(Vector3.zero, m => { m.mailPanel = panel; m.masterMixer = mixer; m.textblock1 = "hello"; });
		var oldPanel = Scene.Obj("OldPanel");
		var note = Zone<MailPickup>(new Vector3(0, 0, 20), m => { m.mailPanel = oldPanel; m.header = Label(oldPanel); m.block1 = Label(oldPanel); m.block2 = m.block3 = Label(oldPanel); m.portHolder = oldPanel.Add<Image>(); });
		Scene.Play();
		// The panels are hidden only after Scene.Play, so the components on them start while they
		// are active.
		panel.SetActive(false);
		oldPanel.SetActive(false);
		Assert.True(calm.isPlaying && !action.isPlaying);

		ManagerAudio.actionlevel = 10;
		Host.Seconds(1);
		Assert.True(manager.inAction && !calm.isPlaying && action.isPlaying);

		// Entering the log pickup at the origin is expected to open the mail panel, play the
		// pickup's sound, hide its renderer, and set musicvol to -30 with a damper of 0.25.
		Walk(player, Vector3.zero);
		Assert.True(panel.activeSelf && log.GetComponent<AudioSource>().isPlaying && !log.GetComponent<Renderer>().enabled);
		Assert.Equal("hello", window.txtHolder1.text);
		Assert.Equal(-30, mixer.floats["musicvol"]);
		Assert.Equal(0.25f, manager.damper);
		// Walking on to the note at z = 20 closes the first panel and stops its sound, opens the
		// old panel and raises musicvol to -15.
		Walk(player, new Vector3(0, 0, 20));
		Assert.True(!panel.activeSelf && !log.GetComponent<AudioSource>().isPlaying && oldPanel.activeSelf && note.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(-15, mixer.floats["musicvol"]);
		Assert.Equal("public information", note.block1.text);
		Walk(player, new Vector3(0, 0, 50));
		Assert.True(!oldPanel.activeSelf && !note.GetComponent<AudioSource>().isPlaying);

		Host.Seconds(12);
		Assert.True(!manager.inAction && calm.isPlaying && !action.isPlaying);
		// Setting inExit stops the music within one step and plays the exiting clip as a one-shot
		// on the third source, the one added without a clip.
		ManagerAudio.inExit = true;
		Host.Step();
		Assert.True(!calm.isPlaying && shots.oneShots.Contains(bounce));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Sounds_play_on_entry_start_timer_impact_and_click()
	{
		Scene.Fresh();
		var player = Player();
		var zone = Zone<triggerAudio>(Vector3.zero, t => t.message = voice);
		var radio = Scene.Obj("Radio");
		Source(radio);
		radio.Add<RandomAudio>(r => r.voiceClips = new[] { voice });
		radio.Add<randomAudio>(r => r.audSteps = new[] { bounce });
		var ball = Ball(10);
		var button = Button();
		Scene.Play();
		// Right after Scene.Play only RandomAudio's voice has played on the radio; randomAudio's
		// bounce is expected to follow by the end of the test.
		Assert.Equal(new[] { voice }, radio.GetComponent<AudioSource>().oneShots);

		Walk(player, Vector3.zero);
		Host.Seconds(1);
		Assert.Equal(new[] { voice }, zone.aud.oneShots);
		Assert.Equal(new[] { voice, bounce }, ball.GetComponent<AudioSource>().oneShots);
		Scene.Click(button);
		Host.Seconds(2.5f);
		// A single click is expected to give three one-shots within 2.5 seconds.
		Assert.Equal(3, button.GetComponent<AudioSource>().oneShots.Count);
		Assert.Equal(new[] { voice, bounce }, radio.GetComponent<AudioSource>().oneShots);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Sounds_play_once_for_the_player_only_and_not_on_slow_impacts_or_clicks_while_playing()
	{
		Scene.Fresh();
		// Built exactly like the player but untagged, so the tag alone decides whether the zone
		// reacts.
		var crate = Player();
		crate.tag = "Untagged";
		var player = Player();
		var zone = Zone<triggerAudio>(Vector3.zero, t => t.message = voice);
		var ball = Ball(3);
		var button = Button();
		Scene.Play();
		Walk(crate, Vector3.zero);
		Assert.Empty(zone.aud.oneShots);
		Walk(player, Vector3.zero);
		// Leaving to x = 9 and coming back must not play the message a second time.
		Walk(player, Vector3.right * 9);
		Walk(player, Vector3.zero);
		Assert.Single(zone.aud.oneShots);

		Host.Seconds(1);
		ball.transform.position = new Vector3(0, 2, 20);
		Scene.Click(button);
		Host.Seconds(1.5f);
		// This second click comes 1.5 seconds after the first, while the first is still sounding,
		// and is expected to add nothing; the click after two more seconds adds one further
		// one-shot.
		Scene.Click(button);
		Host.Seconds(2);
		Assert.Equal(new[] { bounce }, ball.GetComponent<AudioSource>().oneShots);
		Assert.Equal(3, button.GetComponent<AudioSource>().oneShots.Count);
		Scene.Click(button);
		Assert.Equal(4, button.GetComponent<AudioSource>().oneShots.Count);
		Assert.Empty(Host.Errors);
	}
}
