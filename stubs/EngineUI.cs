// Stand-in for Unity's UI, event system, analytics and scene-management parts (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.Analytics, UnityEngine.SceneManagement): only the members
// the game calls. Nothing is drawn; the player's `show` reads these components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public Color color { get => m_Color; set => m_Color = value; }
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;
		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
	}

	public class RawImage : Graphic
	{
		[SerializeField] Texture m_Texture;
		public Texture texture { get => m_Texture; set => m_Texture = value; }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		public string text { get => m_Text; set => m_Text = value; }
	}

	/// <summary>
	/// Setting value notifies the listener the scene gave it, as Unity's onValueChanged does: the
	/// named method of m_OnValueChangedTarget, called with this slider.
	/// </summary>
	public class Slider : Behaviour
	{
		[SerializeField] float m_Value;
		public MonoBehaviour m_OnValueChangedTarget;
		public string m_OnValueChangedMethod;

		public float value
		{
			get => m_Value;
			set {
				float v = Mathf.Clamp01(value);
				if (v == m_Value) {
					return;
				}
				m_Value = v;
				if (m_OnValueChangedTarget != null) {
					EngineLoop.FindMethod(m_OnValueChangedTarget.GetType(), m_OnValueChangedMethod, 1).Invoke(m_OnValueChangedTarget, new object[] { this });
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public class BaseEventData { }

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T>(T handler, BaseEventData eventData);

		/// <summary>Runs the function on each component of the object that implements T.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = target.m_Components.OfType<T>().ToList();
			foreach (T h in handlers) {
				functor(h, eventData);
			}
			return handlers.Count > 0;
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>Prints the event with its parameters.</summary>
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string data = eventData == null ? "" : string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value));
			Console.WriteLine("Analytics event: " + customEventName + " {" + data + "}");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only named by a using directive of the game; nothing is called on it.</summary>
	public static class SceneManager { }
}
