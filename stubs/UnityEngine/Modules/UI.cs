// Stand-in for UnityEngine.UI (and UnityEngine.CanvasGroup / FontStyle): the widgets hold their values so the host can
// read what a screen shows and act as the user (Button/Toggle.OnPointerClick, setting Slider/Dropdown/Toggle values,
// which fire their onValueChanged as Unity does). Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		// UI objects carry a RectTransform; one is put in place the first time it is asked for.
		public RectTransform rectTransform
		{
			get
			{
				RectTransform rt = transform as RectTransform;
				return rt != null ? rt : gameObject.AddComponent<RectTransform>();
			}
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public FontStyle fontStyle = FontStyle.Normal;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public struct Navigation
	{
		public enum Mode
		{
			None = 0,
			Horizontal = 1,
			Vertical = 2,
			Automatic = 3,
			Explicit = 4
		}

		public Mode mode;
		public Selectable selectOnUp;
		public Selectable selectOnDown;
		public Selectable selectOnLeft;
		public Selectable selectOnRight;

		public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		public Navigation navigation = Navigation.defaultNavigation;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		// Interactable itself and not switched off by a CanvasGroup above it.
		public virtual bool IsInteractable()
		{
			if (!m_Interactable) return false;
			foreach (CanvasGroup g in GetComponentsInParent<CanvasGroup>())
				if (g.enabled && !g.interactable) return false;
			return true;
		}

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// A user's click: calls the listeners when the button is active and interactable.
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && IsInteractable()) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}

		/// <summary>
		/// As with Button, the pointer data is ignored here; Unity's Toggle flips only on a
		/// left-button click.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && IsInteractable()) isOn = !isOn;
		}
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		[SerializeField] float m_Value;
		public float minValue = 0f;
		public float maxValue = 1f;
		public RectTransform fillRect;
		public SliderEvent onValueChanged = new SliderEvent();

		public virtual float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (m_Value == v) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			public string text;
			public Sprite image;

			public OptionData() { }
			public OptionData(string text) { this.text = text; }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int>
		{
		}

		[SerializeField] List<OptionData> m_Options = new List<OptionData>();
		[SerializeField] int m_Value;
		public Text captionText;
		public DropdownEvent onValueChanged = new DropdownEvent();

		public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }

		public int value
		{
			get { return m_Value; }
			set
			{
				if (value == m_Value || m_Options.Count == 0) return;
				m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
				RefreshShownValue();
				onValueChanged.Invoke(m_Value);
			}
		}

		public void ClearOptions()
		{
			m_Options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}

		public void AddOptions(List<string> options)
		{
			foreach (string o in options) m_Options.Add(new OptionData(o));
			RefreshShownValue();
		}

		// Puts the chosen option's text in the caption.
		public void RefreshShownValue()
		{
			if (captionText != null) captionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text : "";
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		/// <summary>
		/// A plain field in this stub, so setting it moves nothing; in Unity this property scrolls
		/// the content to that position.
		/// </summary>
		public float verticalNormalizedPosition;
	}

	public class ContentSizeFitter : UIBehaviour
	{
	}

	public class VerticalLayoutGroup : UIBehaviour
	{
	}

	public static class LayoutRebuilder
	{
		// No layout engine runs in this build; sizes stay as the RectTransforms hold them.
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
		}
	}
}
