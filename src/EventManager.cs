/*
 * Runs a string-keyed event bus. Each name maps to one UnityEvent that collects listeners. The
 * static Instance property finds the scene's EventManager on first use and makes sure its
 * dictionary exists before any static method touches it. StartListening creates the event on the
 * first subscription to a name, StopListening removes one listener, and TriggerEvent invokes every
 * listener under that name.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    private static EventManager eventManager;

    private Dictionary<string, UnityEvent> eventDictionary;

    public static EventManager Instance
    {
        get
        {
            if (!eventManager)
            {
                eventManager = FindObjectOfType(typeof(EventManager)) as EventManager;
            }

            if (!eventManager){
                Debug.LogError("There needs to be One Active Eventmanager sctript on gameObejct in Your Scene");
            }

            else
                eventManager.Init ();
            return eventManager;
        }

        set
        {
            eventManager = value;
        }
    }

    void Init ()
    {
        if(eventDictionary == null)
        {
            eventDictionary = new Dictionary<string, UnityEvent>();
        }
    }
    //to subscribe to an event
    public static void StartListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;
     

        // A name heard for the first time gets a new UnityEvent. Later subscribers are added to
        // that same event.
        if(Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }
    public static void StopListening(string eventName, UnityAction listener)
    {
        // Checks the cached field instead of Instance, so no scene search and no error log happens
        // when the manager is already gone.
        if (eventManager == null) return;
        UnityEvent thisEvent = null;

        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    // For Invoking a event
    public static void TriggerEvent(string eventName)
    {
        UnityEvent thisEvent = null;
        // Triggering a name with no subscribers does nothing.
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
