// Plain stand-in for the Unity engine: the UI components and the button's click event (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		internal List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		internal override Component copy()
		{
			var b = (Button)base.copy();
			// Clones keep AddListener listeners here; Unity's Instantiate copies only persistent
			// listeners.
			b.onClick = new ButtonClickedEvent();
			b.onClick.listeners.AddRange(onClick.listeners);
			return b;
		}
	}
}
