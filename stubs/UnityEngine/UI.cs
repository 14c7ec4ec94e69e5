// Stand-in for the Unity engine's UI, not a rebuild of it: buttons with their click event, texts
// and images.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }
        public void RemoveListener(UnityAction call) { _listeners.Remove(call); }

        public void Invoke()
        {
            foreach (var call in _listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Each button keeps its own listeners; a clone gets none of the original's.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>
        /// A tap from the host: fires only for an active, interactable button.
        /// </summary>
        public bool Click()
        {
            if (!isActiveAndEnabled || !interactable)
                return false;

            onClick.Invoke();
            return true;
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class ContentSizeFitter : MonoBehaviour { }
}
