// Stand-in for Unity's UI and event types (UnityEngine.UI, UnityEngine.Events), which are not
// rebuilt: they hold what the scripts set, and a button's click calls its listeners. Nothing draws.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public bool preserveAspect;

		public void SetNativeSize() {}
	}

	public class Text : MonoBehaviour
	{
		public string text;
		public Color color;
	}

	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
