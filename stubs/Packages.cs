// Stand-ins for the outside packages that the scripts name, each in its own namespace: the pool
// manager (PathologicalGames), the camera shaker (EZCameraShake), Shake, the arc launcher
// (ArcReactor_Launcher), TextMesh Pro (TMPro) and the post-processing GraphicsUtils. Members that the
// scripts call only.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	/// <summary>A pool that registers itself under poolName; Despawn deactivates the instance.</summary>
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		void Awake() => PoolManager.Pools[poolName] = this;
		public void Despawn(Transform instance) => instance.gameObject.SetActive(false);
	}
}

namespace EZCameraShake
{
	/// <summary>Shakes its camera's local position and rotation by an amount that fades in and out.</summary>
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;
		readonly List<float[]> shakes = new List<float[]>();
		Vector3 restPosition;
		Quaternion restRotation;

		void Awake()
		{
			Instance = this;
			restPosition = transform.localPosition;
			restRotation = transform.localRotation;
		}

		public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime) =>
			shakes.Add(new[] { magnitude, fadeInTime, fadeOutTime, 0 });

		void Update()
		{
			float amount = 0;
			foreach (var s in shakes)
			{
				s[3] += Time.deltaTime;
				amount += s[0] * (s[3] < s[1] ? s[3] / s[1] : 1 - Mathf.Clamp01((s[3] - s[1]) / s[2]));
			}
			shakes.RemoveAll(s => s[3] >= s[1] + s[2]);
			transform.localPosition = restPosition + Random.insideUnitSphere * amount * 0.1f;
			transform.localRotation = restRotation * Quaternion.Euler(Random.insideUnitSphere * amount);
		}
	}
}

/// <summary>Shakes its own transform around where it started, fading out over the duration.</summary>
public class Shake : MonoBehaviour
{
	float amount, duration, left;
	Vector3 rest;

	public void StartShake(float shakeDuration, float shakeAmount, float decrease, bool forever)
	{
		if (left <= 0) rest = transform.localPosition;
		duration = left = shakeDuration;
		amount = shakeAmount;
	}

	void Update()
	{
		if (left <= 0) return;
		left -= Time.deltaTime;
		transform.localPosition = left > 0 ? rest + Random.insideUnitSphere * amount * left / duration : rest;
	}
}

/// <summary>Launches an arc effect; it draws nothing, and keeps how many rays were launched and when.</summary>
public class ArcReactor_Launcher : MonoBehaviour
{
	public int launched;
	public float lastLaunch;

	public void LaunchRay()
	{
		launched++;
		lastLaunch = Time.time;
	}
}

namespace TMPro
{
	public enum TextAlignmentOptions { Left, Center }

	public class TextMeshPro : Component
	{
		public string text;
		public float fontSize;
		public Color color;
		public TextAlignmentOptions alignment;
	}
}

namespace UnityEngine.PostProcessing
{
	public static class GraphicsUtils
	{
		public static void Destroy(Object obj) => Object.Destroy(obj);
	}
}
