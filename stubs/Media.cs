// Stand-in for the parts of Unity that only draw or play: audio, renderers, materials, lights, flares,
// line renderers, particles, cameras, animation. They draw and play nothing; they keep the state that
// scripts set and read, and the camera projects points for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds; 0 plays for ever.</summary>
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;
		bool playing;
		/// <summary>A disabled or inactive source has stopped.</summary>
		public bool isPlaying => playing && isActiveAndEnabled;
		public float time;
		/// <summary>The clips that PlayOneShot was given, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { playing = true; time = 0; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);

		/// <summary>Called when the source becomes enabled and active.</summary>
		internal override void Awaken() { playing = false; if (playOnAwake && clip && on) Play(); }
		internal override void Tick()
		{
			if (!playing) return;
			time += Time.deltaTime;
			if (!loop && clip && clip.length > 0 && time >= clip.length) playing = false;
		}
	}

	public class Shader : Object
	{
		/// <summary>The shaders the host's build holds, by name.</summary>
		public static readonly HashSet<string> Known = new HashSet<string>();
		public static Shader Find(string name) => Known.Contains(name) ? new Shader { name = name } : null;
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTextureOffset = source.mainTextureOffset; name = source.name; }
		public void Lerp(Material start, Material end, float t) => color = Color.Lerp(start.color, end.color, t);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material own;
		/// <summary>The renderer's own copy of its shared material, made on first read, as in the engine.</summary>
		public Material material
		{
			get => sharedMaterial == null || sharedMaterial == own ? sharedMaterial : sharedMaterial = own = new Material(sharedMaterial);
			set => sharedMaterial = value;
		}
	}
	public class MeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public class LineRenderer : Renderer
	{
		public readonly Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				foreach (var g in Host.Scene())
					if (g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		float Tan => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		float Aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p)
		{
			var d = new Vector3((p.x / Screen.width * 2 - 1) * Tan * Aspect, (p.y / Screen.height * 2 - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(0.5f + l.x / (2 * l.z * Tan * Aspect), 0.5f + l.y / (2 * l.z * Tan), l.z);
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color ambientLight;
		public static float ambientIntensity = 1;
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>The legacy Animation component: the clip playing and its states' speed.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public WrapMode wrapMode;
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public bool Play() => Play("default");
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) => playing = animation;
		public void Stop() => playing = null;
	}

	/// <summary>Keeps the parameters and the state that scripts set; the host calls StateMachineBehaviours.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
		public void Play(string stateName) => state = stateName;
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}

namespace UnityEngine.Audio
{
	/// <summary>Keeps the exposed floats set on it.</summary>
	public class AudioMixer : Object
	{
		public readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
		public bool SetFloat(string name, float value) { floats[name] = value; return true; }
	}
}
