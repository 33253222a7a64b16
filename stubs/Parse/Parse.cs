// Stand-in for the game's Parse server (cloud functions, config and files), kept in this process.
// Cloud functions answer on another thread after 20 ms, as a network round trip would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, object> values;

        internal ParseObject(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public T Get<T>(string key)
        {
            return (T)Convert.ChangeType(values[key], typeof(T));
        }
    }

    public class ParseFile
    {
        public ParseFile(string name, Uri url)
        {
            Name = name;
            Url = url;
        }

        public string Name { get; private set; }
        public Uri Url { get; private set; }
    }

    /// <summary>
    /// The config values are set by a host in values; fetching fails while there is no connection.
    /// </summary>
    public class ParseConfig
    {
        public static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, object> fetched;

        ParseConfig(Dictionary<string, object> fetched)
        {
            this.fetched = fetched;
        }

        public static Task<ParseConfig> GetAsync()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return Task.FromException<ParseConfig>(new InvalidOperationException("no connection"));
            }
            ParseConfig config = new ParseConfig(new Dictionary<string, object>(values));
            return Task.Delay(20).ContinueWith(t => config);
        }

        public T Get<T>(string key)
        {
            return (T)fetched[key];
        }
    }

    /// <summary>
    /// createuser keeps the users, updatescore keeps a user's score for a week, getscore gives it
    /// (0 where there is none), getweeklist gives the given users' scores of a week, best first.
    /// </summary>
    public static class ParseCloud
    {
        static readonly Dictionary<string, object> users = new Dictionary<string, object>();
        static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

        public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
        {
            return Task.Delay(20).ContinueWith(t =>
            {
                lock (scores)
                {
                    object result = Answer(name, parameters);
                    return typeof(T) == typeof(object) ? (T)result : (T)Convert.ChangeType(result, typeof(T));
                }
            });
        }

        static string Key(object id, object week)
        {
            return id + "/" + week;
        }

        static object Answer(string name, IDictionary<string, object> p)
        {
            int score;
            switch (name)
            {
                case "createuser":
                    foreach (IDictionary<string, object> user in (IEnumerable)p["users"])
                    {
                        users[user["id"].ToString()] = user;
                    }
                    return "OK";
                case "updatescore":
                    scores[Key(p["id"], p["week"])] = Convert.ToInt32(p["score"]);
                    return "OK";
                case "getscore":
                    return scores.TryGetValue(Key(p["id"], p["week"]), out score) ? score : 0;
                case "getweeklist":
                    return ((IEnumerable<string>)p["ids"])
                        .Where(id => scores.ContainsKey(Key(id, p["week"])))
                        .OrderByDescending(id => scores[Key(id, p["week"])])
                        .Select(id => (object)new ParseObject(new Dictionary<string, object> { { "fb_id", id }, { "score", scores[Key(id, p["week"])] } }))
                        .ToList();
                default:
                    throw new InvalidOperationException("no cloud function " + name);
            }
        }
    }
}
