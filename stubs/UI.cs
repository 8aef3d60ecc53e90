// Stand-in for the Unity engine: the UI types (Canvas, Text, Button, Image, events and the
// EventSystem). Nothing is drawn; the host clicks buttons by name. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
    }

    public sealed class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public sealed class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public sealed class EventSystem : Behaviour
    {
        public static EventSystem current;

        /// <summary>The host sets this for a frame in which it clicks a UI element.</summary>
        public static bool pointerOverUI;

        void OnEnable() { current = this; }

        public bool IsPointerOverGameObject() { return pointerOverUI; }
    }
}

namespace UnityEngine.Advertisements
{
    // Stand-in for Unity Ads: there is no ad network here. Show shows nothing and reports a video
    // watched to the end at once.
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>How many videos were shown.</summary>
        public static int shown;

        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
