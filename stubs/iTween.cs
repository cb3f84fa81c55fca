// Stand-in for the iTween tween library: ValueTo, ScaleTo, ScaleFrom, MoveTo, MoveFrom, MoveAdd and
// Stop, tweening on game time. Each running tween is an iTween component on its target; keys are
// read without regard to case; onupdate and oncomplete are sent by name to their targets. Every
// ease moves linearly; a pingPong loop runs until stopped or destroyed.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutBack, easeInBounce, easeOutBounce, easeOutElastic }

    public enum LoopType { none, pingPong }

    enum Kind { Value, Scale, Move, MoveAdd }

    Kind m_kind;
    object m_from, m_to;
    float m_time, m_delay;
    double m_start;
    bool m_local, m_pingPong;
    string m_onUpdate, m_onComplete;
    GameObject m_updateTarget, m_completeTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, Read(args["from"]), Read(args["to"])); }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        Launch(target, args, Kind.Scale, from, Target(args, from, "scale"));
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.localScale, from = Target(args, to, "scale");
        target.transform.localScale = from;
        Launch(target, args, Kind.Scale, from, to);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 from = Place(target, args);
        Launch(target, args, Kind.Move, from, Target(args, from, "position"));
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 to = Place(target, args), from = Target(args, to, "position");
        if (IsLocal(args)) target.transform.localPosition = from; else target.transform.position = from;
        Launch(target, args, Kind.Move, from, to);
    }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localPosition;
        // The amount is added to localPosition as it stands, while iTween's own MoveAdd moves
        // along the object's local axes by default.
        Launch(target, args, Kind.MoveAdd, from, from + Target(args, Vector3.zero, "amount"));
    }

    public static void Stop(GameObject target)
    {
        iTween tween;
        while ((tween = target.GetComponent<iTween>()) != null) Destroy(tween);
    }

    static bool IsLocal(Hashtable args) { return args["islocal"] is bool b && b; }

    static Vector3 Place(GameObject target, Hashtable args) { return IsLocal(args) ? target.transform.localPosition : target.transform.position; }

    static object Read(object value) { return value is Vector2 || value is Vector3 ? value : (object)Convert.ToSingle(value); }

    static float Number(Hashtable args, string key, float otherwise) { return args[key] == null ? otherwise : Convert.ToSingle(args[key]); }

    /// <summary>The vector under vectorKey, else the current one with the x, y and z keys put in.</summary>
    static Vector3 Target(Hashtable args, Vector3 current, string vectorKey)
    {
        if (args[vectorKey] is Vector3 v) return v;
        return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, object from, object to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = kind;
        tween.m_from = from;
        tween.m_to = to;
        tween.m_time = Number(args, "time", 1f);
        tween.m_delay = Number(args, "delay", 0f);
        tween.m_start = Time.time;
        tween.m_local = IsLocal(args);
        // Only a LoopType value sets the loop here; iTween also accepts the loop type's name as a
        // string, which this stub ignores.
        tween.m_pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
        tween.m_onUpdate = args["onupdate"] as string;
        tween.m_updateTarget = args["onupdatetarget"] as GameObject ?? target;
        tween.m_onComplete = args["oncomplete"] as string;
        tween.m_completeTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        double elapsed = Time.time - m_start - m_delay;
        if (elapsed < 0) return;
        double cycles = m_time <= 0 ? 1 : elapsed / m_time;
        if (m_pingPong)
        {
            int n = (int)cycles;
            float f = (float)(cycles - n);
            Apply(n % 2 == 0 ? f : 1 - f);
            return;
        }
        Apply((float)Math.Min(1, cycles));
        if (cycles < 1) return;
        Destroy(this);
        if (m_onComplete != null && m_completeTarget) m_completeTarget.SendMessage(m_onComplete);
    }

    void Apply(float p)
    {
        switch (m_kind)
        {
            case Kind.Value:
                object value;
                if (m_from is Vector2 a2) value = a2 + ((Vector2)m_to - a2) * p;
                else if (m_from is Vector3 a3) value = a3 + ((Vector3)m_to - a3) * p;
                else value = (float)m_from + ((float)m_to - (float)m_from) * p;
                if (m_onUpdate != null && m_updateTarget) m_updateTarget.SendMessage(m_onUpdate, value);
                break;
            case Kind.Scale:
                transform.localScale = Lerp(p);
                break;
            case Kind.Move:
                if (m_local) transform.localPosition = Lerp(p); else transform.position = Lerp(p);
                break;
            case Kind.MoveAdd:
                transform.localPosition = Lerp(p);
                break;
        }
    }

    Vector3 Lerp(float p) { Vector3 a = (Vector3)m_from; return a + ((Vector3)m_to - a) * p; }
}
