// Stand-in for iTween: MoveTo/RotateBy as a component on the target, run on simulated time, with the oncomplete message.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each MoveTo or RotateBy call adds one iTween component to the target. Its Update advances by
/// Time.deltaTime and applies the eased fraction. When done, it removes itself and sends the
/// oncomplete message.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInCubic }
    public enum LoopType { none, loop }

    Vector3[] path;
    Vector3 rotation;
    bool isLocal;
    bool rotate;
    float time = 1f;
    EaseType easeType;
    LoopType loopType;
    GameObject onCompleteTarget;
    string onComplete;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is dropped in this stub, whereas iTween logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    // Keys: path (Vector3[]) or position, islocal, time, easetype, looptype, oncompletetarget, oncomplete (any case).
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Dictionary<string, object> a = Keys(args);
        iTween tween = Launch(target, a);
        Vector3 from = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.path = a.ContainsKey("path") ? (Vector3[])a["path"] : new Vector3[] { from, (Vector3)a["position"] };
    }

    // Keys: x, y, z (full turns), time, easetype, looptype, oncompletetarget, oncomplete (any case).
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Dictionary<string, object> a = Keys(args);
        iTween tween = Launch(target, a);
        tween.rotate = true;
        tween.rotation = new Vector3(Number(a, "x", 0f), Number(a, "y", 0f), Number(a, "z", 0f)) * 360f;
    }

    static Dictionary<string, object> Keys(Hashtable args)
    {
        Dictionary<string, object> a = new Dictionary<string, object>();
        foreach (DictionaryEntry e in args)
            a[e.Key.ToString().ToLowerInvariant()] = e.Value;
        return a;
    }

    static float Number(Dictionary<string, object> a, string key, float value)
    {
        return a.ContainsKey(key) ? Convert.ToSingle(a[key]) : value;
    }

    static iTween Launch(GameObject target, Dictionary<string, object> a)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.isLocal = a.ContainsKey("islocal") && (bool)a["islocal"];
        tween.time = Number(a, "time", 1f);
        // Without an easetype this stub eases linearly, unlike iTween, whose default is
        // easeOutExpo.
        if (a.ContainsKey("easetype")) tween.easeType = (EaseType)a["easetype"];
        if (a.ContainsKey("looptype")) tween.loopType = (LoopType)a["looptype"];
        tween.onCompleteTarget = a.ContainsKey("oncompletetarget") ? (GameObject)a["oncompletetarget"] : target;
        tween.onComplete = a.ContainsKey("oncomplete") ? (string)a["oncomplete"] : null;
        return tween;
    }

    void Update()
    {
        float before = Ease(elapsed / time);
        elapsed += Time.deltaTime;
        bool done = elapsed >= time;
        float t = Ease(done ? 1f : elapsed / time);
        if (rotate)
            transform.Rotate(rotation * (t - before));
        else if (isLocal)
            transform.localPosition = PathPoint(t);
        else
            transform.position = PathPoint(t);
        if (!done)
            return;
        if (loopType != LoopType.none)
        {
            elapsed = 0f;
            return;
        }
        Destroy(this);
        if (onComplete != null && onCompleteTarget != null)
            onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
    }

    float Ease(float t)
    {
        return easeType == EaseType.easeInCubic ? t * t * t : t;
    }

    // The point at fraction t of the path's length, straight between its points.
    Vector3 PathPoint(float t)
    {
        float length = 0f;
        for (int i = 1; i < path.Length; i++)
            length += Vector3.Distance(path[i - 1], path[i]);
        float left = t * length;
        for (int i = 1; i < path.Length; i++)
        {
            float d = Vector3.Distance(path[i - 1], path[i]);
            if (left <= d && d > 0f)
                return Vector3.Lerp(path[i - 1], path[i], left / d);
            left -= d;
        }
        return path[path.Length - 1];
    }
}
