/*
 * Thin static wrappers over the Facebook Android plug-in's init and share dialog, plus a platform
 * check for the native composer.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static class FacebookTwitterCaller
{
    public static void FBCallerFacebookInit()
    {
        FacebookAndroid.init();
    }

    /// <summary>
    /// The native composer exists only on iOS.
    /// </summary>
    public static bool FBCallerCanUserUseFacebookComposer()
    {
        // Android and every other platform give false.
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public static void FBCallerShowFacebookShareDialog(Dictionary<string, object> parameters)
    {
        FacebookAndroid.showFacebookShareDialog(parameters);
    }
}
