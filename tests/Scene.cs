using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from an empty scene and empty settings, and every web request
/// goes through the time service replacement on loopback.
/// </summary>
public abstract class Scene : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    static Scene()
    {
        int port = ((IPEndPoint)TimeApi.Start(0).LocalEndpoint).Port;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    protected Scene()
    {
        Player.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Player.Reset();
    }

    /// <summary>
    /// Builds an object as the editor does: the component's fields are set before its Awake.
    /// </summary>
    protected static T Add<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        if (parent != null)
        {
            g.transform.parent = parent;
        }
        T c = g.AddComponent<T>();
        if (setup != null)
        {
            setup(c);
        }
        g.SetActive(true);
        return c;
    }

    /// <summary>
    /// Adds the component after an AudioSource on the same object, for the scripts that play
    /// through their own source.
    /// </summary>
    protected static T AddWithSource<T>(string name, Action<T> setup = null, float clipLength = 1f) where T : Component
    {
        return Add<T>(name, c =>
        {
            c.gameObject.AddComponent<AudioSource>().clip = new AudioClip(name, clipLength);
            if (setup != null)
            {
                setup(c);
            }
        });
    }

    /// <summary>
    /// Seeds Random so that its next draws satisfy the condition.
    /// </summary>
    protected static void SeedFor(Func<bool> draws)
    {
        int seed = 0;
        for (UnityEngine.Random.seed = seed; !draws(); UnityEngine.Random.seed = ++seed)
        {
        }
        UnityEngine.Random.seed = seed;
    }

    protected static GameObject Obj(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent;
        }
        return g;
    }

    protected static AudioClip[] Clips(string name, int count, float length = 1f)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = new AudioClip(name + i, length);
        }
        return clips;
    }

    protected static void RunUntil(Func<bool> done, float seconds = 30f)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end)
            {
                throw new TimeoutException();
            }
            Player.Step();
            Thread.Sleep(1);
        }
    }
}
