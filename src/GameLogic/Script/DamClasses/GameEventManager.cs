/*
 * String-named broadcast bus. Each name maps to one combined delegate that calls its listeners in
 * subscription order with the GameEventArgs given to TriggerEvent, which may be null. The
 * dictionary is static and outlives scenes, so listeners unsubscribe in OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class GameEventArgs
{
    public bool Boolean;
    public int Integer;
    public float Float;
    public string String;
    public GameObject GameObject;
    public Vector3 Position;
    public Action Callback;
}

public static class GameEventManager
{
    private static Dictionary<string, UnityAction<GameEventArgs>> eventDictionary = new Dictionary<string, UnityAction<GameEventArgs>>();

    public static void StartListening(string eventName, UnityAction<GameEventArgs> listener)
    {
        UnityAction<GameEventArgs> thisEvent;
        eventDictionary.TryGetValue(eventName, out thisEvent);
        // A missing name yields null, and null plus a listener is just that listener. Adding the
        // same listener twice makes it run twice per trigger.
        eventDictionary[eventName] = thisEvent + listener;
    }

    public static void StopListening(string eventName, UnityAction<GameEventArgs> listener)
    {
        UnityAction<GameEventArgs> thisEvent;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            // Removing the last listener leaves a null entry, which TriggerEvent skips.
            eventDictionary[eventName] = thisEvent - listener;
        }
    }

    public static void TriggerEvent(string eventName, GameEventArgs args)
    {
        UnityAction<GameEventArgs> thisEvent;
        if (eventDictionary.TryGetValue(eventName, out thisEvent) && thisEvent != null)
        {
            thisEvent(args);
        }
    }
}
