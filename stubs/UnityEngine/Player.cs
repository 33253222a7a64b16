// Stand-in for the Unity engine's player loop: the host control that a host (the example or a test)
// uses in place of the engine to run frames. Taps are sent with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        class Call
        {
            public MonoBehaviour target;
            public string method;
            public double at;
            public float repeatRate;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Call> calls = new List<Call>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> messages = new List<Action>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static int frame;

        /// <summary>
        /// One frame: plug-in answers, pending Starts, Update, FixedUpdate, due invokes, coroutines, then destroys.
        /// </summary>
        public static void Step(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (Action message in messages.ToList())
            {
                messages.Remove(message);
                message();
            }
            List<MonoBehaviour> running = Components().OfType<MonoBehaviour>().Where(c => c.live).ToList();
            foreach (MonoBehaviour c in running.Where(c => !c.started).ToList())
            {
                c.started = true;
                Send(c, "Start");
            }
            // Unity runs FixedUpdate on its own fixed timestep, ahead of Update and possibly zero
            // or several times a frame; here each live behaviour gets exactly one FixedUpdate per
            // step, after every Update of that step.
            foreach (string message in new[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour c in running)
                {
                    if (c.live)
                    {
                        Send(c, message);
                    }
                }
            }
            foreach (Call call in calls.Where(c => c.at <= Time.now).ToList())
            {
                if (call.repeatRate > 0)
                {
                    call.at += call.repeatRate;
                }
                else
                {
                    calls.Remove(call);
                }
                Send(call.target, call.method);
            }
            foreach (Routine r in routines.ToList())
            {
                if (routines.Contains(r) && r.frame < frame && r.resumeAt <= Time.now && !(r.steps.Current is WWW && !((WWW)r.steps.Current).isDone))
                {
                    Advance(r);
                }
            }
            foreach (KeyValuePair<Object, double> d in destroys.Where(d => d.Value <= Time.now).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        /// <summary>
        /// Runs frames of 0.02 s for the given game time, pausing a millisecond each frame so that
        /// downloads and server answers on other threads can come in.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            {
                Step();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Empties the scene, the timers and the device state.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
            {
                DestroyNow(g);
            }
            objects.Clear();
            calls.Clear();
            routines.Clear();
            destroys.Clear();
            messages.Clear();
            frame = 0;
            Time.now = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1f;
            Screen.width = 1280;
            Screen.height = 720;
            Application.Reset();
        }

        internal static IEnumerable<Component> Components()
        {
            return objects.ToList().SelectMany(g => g.components.ToList()).Where(c => !c.destroyed);
        }

        internal static void Send(Component c, string message, object value = null)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), message);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method != null && !c.destroyed)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                // Unlike Unity, which logs an exception thrown by a script message and goes on
                // with the next script, DoNotWrapExceptions lets the script's own exception escape
                // from Send, and so from Step, unwrapped.
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        /// <summary>
        /// Brings a component's messages in line with its state: Awake when its object is first
        /// active, then OnEnable or OnDisable as it goes live or stops.
        /// </summary>
        internal static void Refresh(Component c)
        {
            if (c.destroyed || c.owner == null)
            {
                return;
            }
            if (!c.owner.activeInHierarchy)
            {
                routines.RemoveAll(r => r.owner == c);
            }
            else if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            bool wanted = c.isEnabled && c.owner.activeInHierarchy && !c.destroyed;
            if (wanted != c.live)
            {
                c.live = wanted;
                Send(c, wanted ? "OnEnable" : "OnDisable");
            }
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                Refresh(c);
            }
            foreach (Transform child in g.transform.children.ToList())
            {
                RefreshTree(child.gameObject);
            }
        }

        /// <summary>
        /// Hands a plug-in's answer on at the start of the next frame, as the engine's message loop does.
        /// </summary>
        internal static void SendNextFrame(Action message)
        {
            messages.Add(message);
        }

        internal static void Invoke(MonoBehaviour target, string method, float time, float repeatRate)
        {
            calls.Add(new Call { target = target, method = method, at = Time.now + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            calls.RemoveAll(c => c.target == target && c.method == method);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
        }

        internal static void StopCoroutine(IEnumerator steps)
        {
            routines.RemoveAll(r => r.steps == steps);
        }

        static void Advance(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds, null included, resumes on the next step
            // at the earliest; a WWW is additionally held in Step until isDone, and no other yield
            // instruction is waited on.
            r.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject g = obj as GameObject;
            if (g != null)
            {
                foreach (Transform child in g.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in g.components.ToList())
                {
                    DestroyNow(c);
                }
                g.transform.SetParentQuietly(null);
                objects.Remove(g);
            }
            Component component = obj as Component;
            if (component != null && !(component is Transform))
            {
                if (component.live)
                {
                    component.live = false;
                    Send(component, "OnDisable");
                }
                if (component.awoken)
                {
                    Send(component, "OnDestroy");
                }
                component.owner.components.Remove(component);
                calls.RemoveAll(c => c.target == component);
                routines.RemoveAll(r => r.owner == component);
            }
            obj.destroyed = true;
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (Component c in copies.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        f.SetValue(c, Remap(f.GetValue(c), copies));
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            RefreshTree(copy);
            return copy;
        }

        /// <summary>
        /// Points a reference into the copied hierarchy at its copy, as the engine does; arrays are
        /// copied with their elements remapped.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object o = value as Object;
            Array array = value as Array;
            if (!ReferenceEquals(o, null) && copies.ContainsKey(o))
            {
                return copies[o];
            }
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Remap(array.GetValue(i), copies), i);
                }
                return array;
            }
            return value;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActiveQuietly(original.activeSelf);
            copy.layer = original.layer;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // Unlike Unity, which copies only serialized fields, MemberwiseClone keeps every
                // field, private ones included, and Remap then redirects only Object references
                // and arrays of them, so a List or other non-Object reference stays shared between
                // original and copy.
                Component k = (Component)c.Copy();
                k.awoken = k.live = k.started = false;
                copy.Attach(k);
                copies[c] = k;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParentQuietly(copy.transform);
            }
            return copy;
        }
    }
}
