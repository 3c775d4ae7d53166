// Stand-in for the engine's event system parts the game uses: EventTrigger with its entries, the
// trigger types and the event data. Nothing raises them but the host (OnDrag, OnEndDrag).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        Drag,
        EndDrag
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnDrag(PointerEventData eventData)
        {
            Raise(EventTriggerType.Drag, eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Raise(EventTriggerType.EndDrag, eventData);
        }

        void Raise(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray())
            {
                if (e.eventID == id && e.callback != null)
                {
                    e.callback.Invoke(eventData);
                }
            }
        }
    }
}
