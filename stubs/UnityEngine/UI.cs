// Stand-in for the Unity engine's UI components, and the event system that turns a touch into a click.
using System;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;

		/// <summary>What the scene calls when this is touched.</summary>
		public Action onClick;

		/// <summary>The Image on the same object.</summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
	}

	/// <summary>Toggles under one parent form a group: turning one on turns the others off.</summary>
	public class Toggle : Selectable
	{
		private bool on;

		public bool isOn
		{
			get { return on; }
			set
			{
				on = value;
				if (value && transform.parent != null)
				{
					foreach (Toggle other in transform.parent.GetComponentsInChildren<Toggle>())
					{
						if (other != this) other.on = false;
					}
				}
			}
		}
	}

	public class Slider : Selectable
	{
		public float value;
	}

	public class InputField : Selectable
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public static class EventSystem
	{
		/// <summary>Only what is on an enabled canvas, itself enabled and interactable, can be touched.</summary>
		public static bool CanTouch(Selectable selectable)
		{
			Canvas canvas = null;
			for (Transform t = selectable.transform; t != null && canvas == null; t = t.parent)
			{
				canvas = t.GetComponent<Canvas>();
			}
			return canvas != null && canvas.enabled && selectable.enabled && selectable.interactable;
		}

		/// <summary>A touch: a toggle turns on, then the scene's call runs. False when it can't be touched.</summary>
		public static bool Touch(Selectable selectable)
		{
			if (!CanTouch(selectable))
			{
				return false;
			}
			if (selectable is Toggle toggle)
			{
				toggle.isOn = true;
			}
			selectable.onClick?.Invoke();
			return true;
		}
	}
}
