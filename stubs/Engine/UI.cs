// Stand-in for the Unity engine's UI image, event triggers and events.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }

        /// <summary>Runs the callbacks, as the event system does when the event happens.</summary>
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public enum EventTriggerType
    {
        PointerEnter,
        PointerExit,
        PointerDown,
        PointerUp,
        PointerClick
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>A tap runs the PointerClick entries, as the event system does.</summary>
        void OnMouseUpAsButton()
        {
            foreach (Entry entry in triggers.FindAll(e => e.eventID == EventTriggerType.PointerClick))
                entry.callback.Invoke(new BaseEventData());
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The namespace of the engine's social API; the game calls nothing in it.</summary>
    public interface ISocialPlatform
    {
    }
}
