/*
 * Tests drive visual effect components through a simulated host and check the values those effects
 * leave behind. Each test first calls Scene.Fresh to rebuild the scene. It then attaches
 * components to named objects, starts play, and advances time by frames or seconds. Finally it
 * asserts on intensities, scales, materials and object states. Effect builds every effect object
 * the same way. ClickedFlare leaves a flare just after its click, and two tests advance it from
 * there. Most tests end by requiring Host.Errors to be empty.
 */
using System;
using System.Linq;
using ProGrids;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class EffectsTests
{
	static Material Paint(Color color) => new Material(new Shader()) { color = color };

	/// <summary>
	/// Adds the extra parts before the effect component itself, so they already exist when the
	/// component is added and wired. Both wire and parts may be left out.
	/// </summary>
	static T Effect<T>(Action<T> wire = null, params Type[] parts) where T : Component
	{
		var g = Scene.Obj(typeof(T).Name);
		foreach (var part in parts) g.AddComponent(part);
		return g.Add(wire);
	}

	/// <summary>A flare behind a light, clicked after frames of 0.025 s, whose ramp adds exactly 0.25 a frame.</summary>
	static Light ClickedFlare()
	{
		// Starts from a fresh scene, so calling this mid-test discards every object built earlier.
		Scene.Fresh();
		var light = Effect<flashflare>(null, typeof(Light), typeof(BoxCollider)).GetComponent<Light>();
		Scene.Play(0);
		Scene.Click(light.gameObject, 0.025f);
		return light;
	}

	[Fact]
	public void Effects_follow_time_animation_events_keys_and_clicks()
	{
		Scene.Fresh();
		Material black = Paint(Color.black), white = Paint(Color.white);
		var texture = Effect<animatedTexture>(null, typeof(MeshRenderer));
		texture.GetComponent<Renderer>().material = white;
		var pulse = Effect<animScalePingpong>();
		var flare = Effect<flareAnimation>(f => f.lf = f.gameObject.Add<LensFlare>());
		var flash = Effect<lightFlashAnim>(null, typeof(Light));
		var strobe = Effect<lightStrobe>(null, typeof(Light));
		var blend = Effect<materialLerp>(m => { m.material1 = black; m.material2 = white; }, typeof(MeshRenderer));
		var grow = Effect<testObjScaleColl>(t => t.growthStart = 1);
		var replay = Effect<animationPlaySimple>(a => a.speed = 2, typeof(Animation));
		var sparks = Effect<animEventsProduLine>(a => a.sparkers = new[] { Scene.Obj("Spark0"), Scene.Obj("Spark1") });
		var map = Effect<ShowHideMap>(s => s.MapObject = Scene.Obj("Map"));
		var shake = Effect<ShakeTrigger>(null, typeof(Shake));
		// All effects share the same 60 frames, so each assertion below is the value after that
		// shared run.
		Scene.Play(60);
		Assert.Equal(0.5f, texture.GetComponent<Renderer>().material.mainTextureOffset.x);
		Assert.Equal(0, white.mainTextureOffset.x);
		Assert.Equal(0.4f, pulse.transform.localScale.y, 3);
		Assert.Equal(0.4f, flare.lf.brightness, 3);
		Assert.Equal(5.026f, flash.myLight.intensity, 3);
		Assert.Equal(0.655f, strobe.lt.intensity, 3);
		Assert.Equal(0.8f, blend.rend.material.color.g, 3);
		Assert.Equal(Color.black, black.color);
		Assert.Equal(1.36f, grow.transform.localScale.y, 3);
		Assert.Equal(2, replay.animator["idle"].speed);
		// The clip is stopped by hand. After two seconds the test expects "idle" playing again.
		replay.animator.Stop();
		Host.Seconds(2);
		Assert.Equal("idle", replay.animator.playing);

		// The map is hidden first so that the Tab press has to show it again.
		map.MapObject.SetActive(false);
		// Sparks are switched off and back on through messages, the same path an animation event
		// would take. Then Fire1 starts the shake.
		sparks.SendMessage("AnimSparksOff", 1);
		Assert.False(sparks.sparkers[1].activeSelf);
		sparks.SendMessage("AnimSparksOn", 1);
		Host.Press(KeyCode.Tab);
		Host.Press("Fire1");
		Host.Frames(2);
		Assert.True(map.MapObject.activeSelf && sparks.sparkers[1].activeSelf);
		// The shake moves the object while it runs, and the object is back at the origin after 0.5
		// s.
		Assert.NotEqual(Vector3.zero, shake.transform.localPosition);
		Host.Seconds(0.5f);
		Assert.Equal(Vector3.zero, shake.transform.localPosition);
		Assert.Empty(Host.Errors);

		var light = ClickedFlare();
		Host.Frames(8, 0.025f);
		Assert.Equal(2f, light.intensity);
	}

	[Fact]
	public void Flare_peaks_at_its_max_holds_two_seconds_fades_to_dark_and_restarts_on_click()
	{
		var light = ClickedFlare();
		// 82 frames of 0.025 s is 2.05 s after the click. The intensity still holds at 2 here, and
		// 6 more frames (0.15 s) bring it to 0.
		Host.Frames(82, 0.025f);
		Assert.Equal(2f, light.intensity);
		Host.Frames(6, 0.025f);
		Assert.Equal(0f, light.intensity);
		// The first click restarts the dark flare. The second click lands after 81 frames,
		// mid-cycle. Ten frames later the intensity is 2, not more than 2, although 10 × 0.25
		// would be 2.5.
		Scene.Click(light.gameObject, 0.025f);
		Host.Frames(81, 0.025f);
		Scene.Click(light.gameObject, 0.025f);
		Host.Frames(10, 0.025f);
		Assert.Equal(2f, light.intensity);
	}

	[Fact]
	public void Material_factory_makes_one_material_per_found_shader_and_disposes_them()
	{
		Scene.Fresh();
		Shader.Known.Add("Hidden/Post FX/Bloom");
		var factory = new MaterialFactory();
		var bloom = factory.Get("Hidden/Post FX/Bloom");
		// The material name is derived from the shader name, and the material is flagged DontSave.
		Assert.Equal("PostFX - Bloom", bloom.name);
		Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
		// A second request for the same shader returns the cached instance rather than a new one.
		Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
		Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Fog"));
		Shader.Known.Add("Hidden/Post FX/Fog");
		var fog = factory.Get("Hidden/Post FX/Fog");
		factory.Dispose();
		// Destruction completes on the step. After that, Unity's equality makes both destroyed
		// materials compare equal to null.
		Host.Step();
		Assert.True(bloom == null && fog == null);
		// After Dispose the factory still works and builds a fresh material on request.
		Assert.True(factory.Get("Hidden/Post FX/Bloom") != null);
	}

	[Fact]
	public void Grid_extensions_find_sum_and_see_in_frustum()
	{
		Scene.Fresh();
		var camera = Effect<Camera>();
		Scene.Play(0);
		var others = new[] { camera.transform };
		Assert.True(others.Contains(camera.transform));
		Assert.False(others.Contains(Scene.Obj("Away").transform));
		// Sum adds the components: 1 + 2 + 3 = 6.
		Assert.Equal(6, new Vector3(1, 2, 3).Sum());
		// The camera sits at the origin. A point 10 ahead is seen. A point 10 behind is not, and
		// neither is one at x 30, too far to the side at that depth.
		Assert.True(camera.InFrustum(new Vector3(1, 1, 10)));
		Assert.False(camera.InFrustum(new Vector3(0, 0, -10)));
		Assert.False(camera.InFrustum(new Vector3(30, 0, 10)));
	}

	[Fact]
	public void Benchmark_spawns_TextMeshPro_or_TextMesh_labels()
	{
		Scene.Fresh();
		var font = new Font { material = Paint(Color.white) };
		// Both spawners wait on the "Bench" tag. The first keeps the default SpawnType and the
		// second uses SpawnType 1 with a legacy font.
		Scene.Obj("Pro", tag: "Bench").Add<Benchmark03>(b => b.NumberOfNPC = 3);
		Scene.Obj("Legacy", tag: "Bench").Add<Benchmark03>(b => { b.NumberOfNPC = 2; b.SpawnType = 1; b.TheFont = font; });
		Scene.Play();
		// Spawned labels carry the "Untagged" tag, so they are found by that tag and told apart by
		// their text component: 3 TextMeshPro and 2 TextMesh.
		var labels = GameObject.FindGameObjectsWithTag("Untagged");
		Assert.Equal(3, labels.Count(l => l.GetComponent<TextMeshPro>() is TextMeshPro t && t.text == "@" && t.fontSize == 96));
		Assert.Equal(2, labels.Count(l => l.GetComponent<TextMesh>() is TextMesh t && t.text == "@" && t.GetComponent<Renderer>().sharedMaterial == font.material));
		Assert.Empty(Host.Errors);
	}
}
