// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and the
// immediate-mode GUI: components keep what scripts set; events call their listeners; a GUI button
// returns true in the OnGUI pass after the host clicked its label (Host.Click).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();
		public void AddListener(Action<T> call) => calls.Add(call);
		public void Invoke(T value) { foreach (var c in calls.ToArray()) c(value); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float current;
		public float minValue, maxValue = 1;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float value
		{
			get => current;
			set
			{
				value = Mathf.Clamp(value, minValue, maxValue);
				if (value == current) return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
	}

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class Font : Object
	{
		public Material material;
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text;
		public Font font;
		public int fontSize;
		public TextAnchor anchor;
		public Color color;
	}

	/// <summary>The legacy GUIText component.</summary>
	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and ignores its arguments, as do GUILayout.Label, Space, BeginArea and
		/// EndArea; in Unity these draw or lay out during OnGUI.
		/// </summary>
		public static void Box(Rect position, string text) { }
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) => Host.Clicked(text);
		public static void Label(string text) { }
		public static void Space(float pixels) { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		/// <summary>
		/// Width and Height drop their value here; Unity's options carry it into the layout.
		/// </summary>
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}
}
