// Stand-in for the Unity engine: the UI module (Text, Image, Button, Canvas, CanvasScaler) and Font. Data only: nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Font : Object { }

	public class Sprite : Object { }

	public enum VerticalWrapMode { Truncate, Overflow }

	/// <summary>
	/// Empty here; Unity's ColorBlock holds the button's state colours, a colour multiplier and a
	/// fade duration.
	/// </summary>
	public struct ColorBlock { }

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public float lineSpacing = 1f;
		public VerticalWrapMode verticalOverflow;
		public bool supportRichText = true;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool fillCenter = true;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> _calls = new List<Action>();
			public void AddListener(Action call) { _calls.Add(call); }
			public void Invoke() { foreach (var call in _calls.ToArray()) call(); }
		}

		public bool interactable = true;
		public ColorBlock colors;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class CanvasScaler : Behaviour
	{
		public float dynamicPixelsPerUnit = 1f;
	}
}
