/*
 * Tests for the options: volume sliders driving an AudioMixer's exposed parameters, mouse speed
 * and brightness sliders, and these values coming back in a second session. A second test covers
 * cursor locking, fog, hidden helper renderers, objects that start disabled and what survives a
 * level load. Sliders are built here with their listeners added directly, as a panel would wire
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	static Slider Slider(Action<float> handler)
	{
		var slider = Scene.Obj("Slider").Add<Slider>(s => { s.minValue = -80; s.maxValue = 20; });
		slider.onValueChanged.AddListener(handler);
		return slider;
	}

	/// <summary>The volume sliders wired to the mixer GUI's setters, as the options panel holds them.</summary>
	static AudioMixerGui Volumes(AudioMixer mixer) => Scene.Obj("Options").Add<AudioMixerGui>(g =>
	{
		g.masterMixer = mixer;
		g.slidMusic = Slider(g.SetMusicLvl);
		g.slidEffects = Slider(g.SetEffectsLvl);
		g.slidPlayer = Slider(g.SetPlayerLvl);
		g.slidMail = Slider(g.SetMailLvl);
	});

	[Fact]
	public void Options_set_the_mixer_mouse_and_brightness_and_come_back_after_quitting_before_the_escape_panel_opens()
	{
		Scene.Fresh();
		var mixer = new AudioMixer();
		var gui = Volumes(mixer);
		var player = Scene.Obj("Player").Add<SimpleWASD>();
		var setup = Scene.Obj("Light").Add<SetupBrightness>();
		var mouse = Slider(player.SetMouseH);
		var brightness = Slider(setup.SetBrightness);
		var gamma = Slider(setup.SetRgbValue);
		Scene.Play();
		Assert.Equal((-20f, 5f, 1.5f), (mixer.floats["musicvol"], player.speedMouseRotate, RenderSettings.ambientIntensity));
		gui.slidMusic.value = -32;
		gui.slidEffects.value = -7;
		mouse.value = 2.5f;
		brightness.value = 0.8f;
		gamma.value = 6;
		Assert.Equal((-32f, 0.8f), (mixer.floats["musicvol"], RenderSettings.ambientIntensity));
		// Quitting to desktop is the step that keeps the settings for the next session.
		Scene.Obj("Quit").Add<EscapePanel>().QuitToDesktop();

		// Host.Reset clears the world but, unlike Scene.Fresh, does not call
		// PlayerPrefs.DeleteAll, so what was saved before quitting is what the rebuilt objects
		// read.
		Host.Reset();
		mixer = new AudioMixer();
		gui = Volumes(mixer);
		player = Scene.Obj("Player").Add<SimpleWASD>();
		setup = Scene.Obj("Light").Add<SetupBrightness>();
		var escape = new GameObject("Escape");
		escape.SetActive(false);
		mouse = Slider(player.SetMouseH);
		brightness = Slider(setup.SetBrightness);
		gamma = Slider(setup.SetRgbValue);
		mouse.gameObject.Add<SetMySliderMouse>();
		brightness.gameObject.Add<SetMySliderBrightness>();
		gamma.gameObject.Add<SetMySliderGamma>();
		// The mouse, brightness and gamma sliders sit under the inactive Escape panel, so their
		// restore components only start once it is shown.
		foreach (var slider in new[] { mouse, brightness, gamma }) slider.transform.SetParent(escape.transform, false);
		Scene.Play();
		// The mixer gets -32 and -7 back, and the music slider shows -32, on Play, before the
		// panel opens.
		Assert.Equal((-32f, -32f, -7f), (gui.slidMusic.value, mixer.floats["musicvol"], mixer.floats["effectsvol"]));
		Assert.Equal((2.5f, 0.8f), (player.speedMouseRotate, RenderSettings.ambientIntensity));
		escape.SetActive(true);
		Host.Step();
		Assert.Equal((2.5f, 0.8f, 6f), (mouse.value, brightness.value, gamma.value));
		Assert.Equal(new Color(0.6f, 0.6f, 0.6f), RenderSettings.ambientLight);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Cursor_lock_fog_kept_objects_hidden_helpers_and_objects_that_start_disabled()
	{
		Scene.Fresh();
		Screen.lockCursor = false;
		RenderSettings.fog = false;
		var game = Scene.Obj("Game");
		game.Add<lockMouse>();
		game.Add<CursorLock>();
		game.Add<MasterFogOn>();
		game.Add<DontDestroyOnLoad>();
		var helper = Scene.Obj("Helper");
		var look = helper.Add<MeshRenderer>();
		helper.Add<turnHelperInvisible>();
		var later = Scene.Obj("Later");
		later.Add<startDisabled>();
		later.Add<disablePixelation>();
		Scene.Play();
		Assert.True(Screen.lockCursor);
		Assert.True(RenderSettings.fog);
		Assert.False(look.enabled);
		Assert.False(later.activeSelf);
		later.SetActive(true);
		// Holding L for one frame unlocks the cursor; after L is released, a second press locks it
		// again.
		Host.Press(KeyCode.L);
		Host.Step();
		Assert.True(later.activeSelf);
		Assert.False(Screen.lockCursor);
		Host.Release(KeyCode.L);
		Host.Step();
		Host.Press(KeyCode.L);
		Host.Step();
		Assert.True(Screen.lockCursor);
		// Loading a level destroys every object except the one with DontDestroyOnLoad; Unity's ==
		// null reports destroyed objects as null.
		Application.LoadLevel("Next");
		Host.Step();
		Assert.True(game != null && helper == null && later == null);
		Assert.Empty(Host.Errors);
	}
}
