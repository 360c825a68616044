// Stand-in for Unity's UI components (UnityEngine.UI) that the scripts use: they hold what would
// be drawn; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0, 1); }
		}
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}
