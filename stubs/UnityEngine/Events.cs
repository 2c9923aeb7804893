// Stand-in for Unity's engine: events (UnityEngine.Events) and the EventTrigger (UnityEngine.EventSystems) that
// the scripts wire clicks with.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0> {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems {
    public enum EventTriggerType { PointerClick }

    public class BaseEventData { }

    /// <summary>
    /// A plain Component here, while Unity's EventTrigger is a MonoBehaviour.
    /// </summary>
    public class EventTrigger : Component {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers = new List<Entry>();
    }
}
