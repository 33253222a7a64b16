// Replacement for iTween, the tweening plug-in: MoveTo only, moving at an even pace.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Waits "delay", then moves the (local, with "islocal") position to "position" over "time"
/// seconds, then ends.
/// </summary>
public class iTween : MonoBehaviour
{
    Vector3 target;
    Vector3 from;
    float time;
    float delay;
    float elapsed;
    bool islocal;
    bool moving;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.target = (Vector3)args["position"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.islocal = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!moving)
        {
            moving = true;
            from = islocal ? transform.localPosition : transform.position;
        }
        float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        Vector3 position = from + (target - from) * t;
        if (islocal)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
        if (t >= 1f)
        {
            Destroy(this);
        }
    }
}
