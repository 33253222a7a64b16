// Stand-in for the Facebook Android sign-in plug-in and its utilities (namespace Prime31). No
// network: a host gives it the signed-in account and its friends, and the graph answers from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using MiniJSON;
using UnityEngine;

namespace Prime31
{
    public enum HTTPVerb { GET, POST }

    public class P31Error
    {
        public P31Error(string message)
        {
            this.message = message;
        }

        public string message { get; private set; }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(JsonSerializer.Serialize(obj));
        }
    }

    public static class FacebookManager
    {
        public static event Action sessionOpenedEvent;
        public static event Action<P31Error> loginFailedEvent;

        internal static void SessionOpened()
        {
            if (sessionOpenedEvent != null) sessionOpenedEvent();
        }

        internal static void LoginFailed(P31Error error)
        {
            if (loginFailedEvent != null) loginFailedEvent(error);
        }
    }

    public static class FacebookAndroid
    {
        public static readonly List<Dictionary<string, object>> shareDialogs = new List<Dictionary<string, object>>();

        public static void init()
        {
            Debug.Log("Facebook init");
        }

        /// <summary>
        /// On the next frame, opens the session with the asked permissions when a host has signed an
        /// account in and there is a connection.
        /// </summary>
        public static void loginWithReadPermissions(string[] permissions)
        {
            Player.SendNextFrame(() =>
            {
                if (Facebook.account != null && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    Facebook.granted = permissions;
                    FacebookManager.SessionOpened();
                }
                else
                {
                    FacebookManager.LoginFailed(new P31Error("login failed"));
                }
            });
        }

        public static void showFacebookShareDialog(Dictionary<string, object> parameters)
        {
            shareDialogs.Add(parameters);
            Debug.Log("Facebook share dialog " + JsonSerializer.Serialize(parameters));
        }
    }

    public class Facebook
    {
        public static Dictionary<string, object> account;
        public static readonly List<Dictionary<string, object>> friends = new List<Dictionary<string, object>>();
        internal static string[] granted = new string[0];

        public static Facebook instance { get; } = new Facebook();

        /// <summary>
        /// Host control: signs a person in, with no friends yet.
        /// </summary>
        public static void SignIn(string id, string firstName, string lastName)
        {
            account = Person(id, firstName, lastName);
            friends.Clear();
            granted = new string[0];
        }

        public static void AddFriend(string id, string firstName, string lastName)
        {
            friends.Add(Person(id, firstName, lastName));
        }

        static Dictionary<string, object> Person(string id, string firstName, string lastName)
        {
            return new Dictionary<string, object> { { "id", id }, { "first_name", firstName }, { "last_name", lastName } };
        }

        public void graphRequest(string path, Action<string, object> completionHandler)
        {
            graphRequest(path, HTTPVerb.GET, completionHandler);
        }

        /// <summary>
        /// Answers "me", "/me/friends" (empty without the user_friends permission) and
        /// "/{id}/picture?redirect=false" (a blank placeholder image), handing the JSON text and the
        /// parsed object to the handler.
        /// </summary>
        public void graphRequest(string path, HTTPVerb verb, Action<string, object> completionHandler)
        {
            object answer;
            if (path.StartsWith("me?"))
            {
                answer = account;
            }
            else if (path.StartsWith("/me/friends"))
            {
                answer = new Dictionary<string, object> { { "data", Array.IndexOf(granted, "user_friends") >= 0 ? friends : new List<Dictionary<string, object>>() } };
            }
            else if (path.EndsWith("/picture?redirect=false"))
            {
                string url = new Uri(Path.Combine(AppContext.BaseDirectory, "placeholder.png")).AbsoluteUri;
                answer = new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", url } } } };
            }
            else
            {
                answer = new Dictionary<string, object> { { "error", "unknown path " + path } };
            }
            string text = JsonSerializer.Serialize(answer);
            completionHandler(text, Json.Deserialize(text));
        }
    }
}
