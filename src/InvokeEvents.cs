/*
 * Fires events assigned in the Inspector when the PlayerPrefs flag named by prefString equals 1.
 * It checks on enable and again whenever "InappStatus" is raised while enabled; the disable events
 * always fire.
 */
using UnityEngine;
using UnityEngine.Events;

public class InvokeEvents : MonoBehaviour
{
    public string prefString;
    public UnityEvent eventsOnEnable, eventsOnDisable;
    public UnityAction purchaseListener;
    private void Awake()
    {
        purchaseListener = new UnityAction(InvokeEventsManually);
    }
    private void OnEnable()
    {
        // A missing key reads as 0, so nothing fires until the flag has been set to 1.
        if (PlayerPrefs.GetInt(prefString) == 1) {
            eventsOnEnable.Invoke();
        }
        EventManager.StartListening("InappStatus", purchaseListener);

    }

    public void InvokeEventsManually()
    {
        if (PlayerPrefs.GetInt(prefString) == 1)
        {
            eventsOnEnable.Invoke();
        }
    }
    private void OnDisable()
    {
        eventsOnDisable.Invoke();
        EventManager.StopListening("InappStatus", purchaseListener);

    }
}
