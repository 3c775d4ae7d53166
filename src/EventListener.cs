/*
 * Wraps a multicast delegate so code can subscribe, unsubscribe and broadcast with or without one
 * argument; handlers run in subscription order.
 */
using System;
public class EventListener
{
    private Action actionListener;
    public void AddListener(Action listener) {
        actionListener += listener;
    }

    public void RemoveListener(Action listener) {
        actionListener -= listener;
    }

    public void Send () {
        // The delegate is null when nothing is subscribed or every handler was removed, so Send
        // then does nothing.
        if (actionListener != null) {
            actionListener ();
        }
    }
}

public class EventListener<T> {
    private Action<T> actionListener;
    public void AddListener(Action<T> listener) {
        actionListener += listener;
    }

    public void RemoveListener(Action<T> listener) {
        actionListener -= listener;
    }

    public void Send (T value) {
        if (actionListener != null) {
            actionListener (value);
        }
    }
}
