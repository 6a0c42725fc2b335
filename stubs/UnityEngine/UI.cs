// Stand-in for the Unity engine's UI and event-system types the scripts use (Text, Image, Button,
// the pointer handlers). Nothing is drawn: each keeps the state a script or the host reads.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		float fadeFrom = 1, fadeTo = 1, fadeDuration;
		double fadeStart;
		bool fadeUnscaled;

		public float fillAmount { get { return fill; } set { fill = Math.Max(0f, Math.Min(1f, value)); } }

		// The alpha a cross-fade has reached by now.
		public float alpha
		{
			get
			{
				double elapsed = (fadeUnscaled ? EngineHost.RealTime : EngineHost.GameTime) - fadeStart;
				if (fadeDuration <= 0 || elapsed >= fadeDuration) return fadeTo;
				return fadeFrom + (fadeTo - fadeFrom) * (float)(elapsed / fadeDuration);
			}
		}

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeDuration = duration;
			fadeUnscaled = ignoreTimeScale;
			fadeStart = ignoreTimeScale ? EngineHost.RealTime : EngineHost.GameTime;
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
