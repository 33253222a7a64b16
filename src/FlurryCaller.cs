/*
 * Passes an analytics event, its parameters and timed flag straight to Flurry.logEvent.
 */
using System.Collections.Generic;

public static class FlurryCaller
{
    public static void FlurryLogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
    {
        Flurry.logEvent(eventName, parameters, isTimed);
    }
}
