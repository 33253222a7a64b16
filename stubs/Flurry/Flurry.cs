// Stand-in for the Flurry analytics service: sends nothing, records and logs each event.
using System.Collections.Generic;
using UnityEngine;

public static class Flurry
{
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
    {
        events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
        Debug.Log("Flurry event " + eventName + " (" + parameters.Count + " parameters)");
    }
}
