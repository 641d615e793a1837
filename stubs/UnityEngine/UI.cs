// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): the
// widgets hold their state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { listeners.Add(call); }
		public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
	}
	public class UnityEvent<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();
		public void AddListener(Action<T> call) { listeners.Add(call); }
		public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
	}
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		/// <summary>
		/// fillAmount takes any value in this stub, while Unity clamps it to the range 0 to 1.
		/// </summary>
		public float fillAmount { get; set; } = 1;
	}
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
	/// <summary>At most one of its toggles is on.</summary>
	public class ToggleGroup : UIBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}
	/// <summary>A click flips it; in a group, a click turns it on and the others off.</summary>
	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		bool on;
		ToggleGroup inGroup;
		public ToggleEvent onValueChanged { get; } = new ToggleEvent();
		public ToggleGroup group
		{
			get { return inGroup; }
			set { inGroup?.toggles.Remove(this); inGroup = value; value?.toggles.Add(this); }
		}
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (value && inGroup != null) foreach (Toggle other in inGroup.toggles.ToArray()) if (other != this) other.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
		public void OnPointerClick(PointerEventData eventData)
		{
			if (interactable) isOn = inGroup != null || !on;
		}
	}
	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		string value = "";
		public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();
		public string text
		{
			get { return value; }
			set { if (this.value != value) { this.value = value ?? ""; onValueChanged.Invoke(this.value); } }
		}
	}
	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}
		public class DropdownEvent : UnityEvent<int> { }
		int selected;
		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; } = new DropdownEvent();
		public int value
		{
			get { return selected; }
			// The value is not clamped to the range of the options in this stub, unlike Unity's
			// Dropdown.
			set { if (selected != value) { selected = value; onValueChanged.Invoke(value); } }
		}
	}
}
