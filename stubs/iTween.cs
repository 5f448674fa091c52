// Stand-in for the iTween animation plug-in (not the plug-in itself): each tween is a component on
// its target that moves the value linearly over its time (easetype is accepted and ignored) and,
// when done, sends its oncomplete message to the target. Keys are read case-insensitively.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    static readonly List<iTween> running = new List<iTween>();

    string kind;
    Hashtable args;
    float launched;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i].ToString().ToLower()] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args, false); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "alpha", args, false); }

    // A new tween stops the running one of the same kind on that target.
    static void Launch(GameObject target, string kind, Hashtable args, bool fromGiven)
    {
        running.RemoveAll(t => !t);
        foreach (iTween old in running.FindAll(t => t.gameObject == target && t.kind == kind))
        {
            running.Remove(old);
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.launched = Time.time;
        running.Add(tween);
        if (fromGiven)
        {
            tween.begun = true;
            tween.to = tween.Read();
            tween.from = tween.Given(tween.to);
            tween.Write(tween.from);
        }
    }

    float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    Vector3 Given(Vector3 current)
    {
        if (kind == "alpha")
            return new Vector3(Number("alpha", current.x), 0f, 0f);
        // Only the separate x, y and z keys are read, so iTween's vector keys such as position,
        // scale or rotation are ignored here and the value stays where it was.
        return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
    }

    Vector3 Read()
    {
        switch (kind)
        {
            case "scale": return transform.localScale;
            case "position": return transform.position;
            case "rotation": return transform.localRotation.eulerAngles;
        }
        Renderer r = GetComponent<Renderer>();
        return new Vector3(r ? r.material.color.a : 1f, 0f, 0f);
    }

    void Write(Vector3 value)
    {
        switch (kind)
        {
            case "scale": transform.localScale = value; return;
            case "position": transform.position = value; return;
            case "rotation": transform.localRotation = Quaternion.Euler(value); return;
        }
        Renderer r = GetComponent<Renderer>();
        if (r)
            r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, value.x);
    }

    void Update()
    {
        float elapsed = Time.time - launched - Number("delay", 0f);
        if (elapsed < 0f)
            return;
        if (!begun)
        {
            begun = true;
            from = Read();
            to = Given(from);
        }
        float duration = Number("time", 1f);
        float part = duration <= 0f || elapsed >= duration ? 1f : elapsed / duration;
        Write(part < 1f ? from + (to - from) * part : to);
        if (part < 1f)
            return;
        running.Remove(this);
        Destroy(this);
        // The oncompleteparams and oncompletetarget keys are ignored, and SendMessage here logs an
        // error when nothing receives the message, where iTween sends with DontRequireReceiver.
        if (args.ContainsKey("oncomplete"))
            gameObject.SendMessage((string)args["oncomplete"]);
    }
}
