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
	public void Options_set_the_mixer_and_brightness_and_restore_sliders_from_saved_settings()
	{
		Scene.Fresh();
		PlayerPrefs.SetFloat("ppEffects", -5);
		PlayerPrefs.SetFloat("ppMail", -30);
		PlayerPrefs.SetFloat("ppBrightness", 2);
		PlayerPrefs.SetFloat("ppGamma", 7);
		var mixer = new AudioMixer();
		var gui = Volumes(mixer);
		var mouse = Slider(Scene.Obj("Player").Add<SimpleWASD>().SetMouseH);
		Scene.Play();
		Assert.Equal(-20, mixer.floats["musicvol"]);
		Assert.Equal(-5, mixer.floats["effectsvol"]);
		Assert.Equal(-30, mixer.floats["mailvol"]);
		gui.slidMusic.value = -10;
		gui.slidPlayer.value = -3;
		mouse.value = 3;
		Assert.Equal(-10, mixer.floats["musicvol"]);
		Assert.Equal(-3, mixer.floats["playervol"]);
		PlayerPrefs.Save();

		Host.Reset();
		mixer = new AudioMixer();
		gui = Volumes(mixer);
		var player = Scene.Obj("Player").Add<SimpleWASD>();
		mouse = Slider(player.SetMouseH);
		mouse.gameObject.Add<SetMySliderMouse>();
		var setup = Scene.Obj("Light").Add<SetupBrightness>();
		var brightness = Slider(value => { });
		brightness.gameObject.Add<SetMySliderBrightness>();
		var gamma = Slider(setup.SetRgbValue);
		gamma.gameObject.Add<SetMySliderGamma>();
		Scene.Play();
		Assert.Equal(-10, gui.slidMusic.value);
		Assert.Equal(-10, mixer.floats["musicvol"]);
		Assert.Equal(-3, mixer.floats["playervol"]);
		Assert.Equal(3, mouse.value);
		Assert.Equal(3, player.speedMouseRotate);
		Assert.Equal(2, brightness.value);
		Assert.Equal(1.5f, RenderSettings.ambientIntensity);
		Assert.Equal(7, gamma.value);
		Assert.Equal(new Color(0.7f, 0.7f, 0.7f), RenderSettings.ambientLight);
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
		Host.Press(KeyCode.L);
		Host.Step();
		Assert.True(later.activeSelf);
		Assert.False(Screen.lockCursor);
		Host.Release(KeyCode.L);
		Host.Step();
		Host.Press(KeyCode.L);
		Host.Step();
		Assert.True(Screen.lockCursor);
		Application.LoadLevel("Next");
		Host.Step();
		Assert.True(game != null && helper == null && later == null);
		Assert.Empty(Host.Errors);
	}
}
