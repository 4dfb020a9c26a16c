// Stand-in for the iTween plug-in: FadeTo only. Like iTween it is a component on the target, and it
// moves the alpha of the target's renderers (and its children's) to the value over the time, frame by frame.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float alpha, delay, time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void FadeTo(GameObject target, float alpha, float time) => FadeTo(target, Hash("alpha", alpha, "time", time));

    public static void FadeTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.alpha = Convert.ToSingle(args["alpha"]);
        tween.delay = Convert.ToSingle(args["delay"] ?? 0);
        tween.time = Convert.ToSingle(args["time"] ?? 1);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float left = delay + time - elapsed;
        if (elapsed > delay)
        {
            Fade(transform, left > 0 ? Time.deltaTime / (left + Time.deltaTime) : 1);
        }
        if (left <= 0)
        {
            Destroy(this);
        }
    }

    /**** Moves each renderer's alpha the given part of the way to the target ****/
    void Fade(Transform node, float part)
    {
        foreach (var renderer in node.gameObject.components.OfType<Renderer>())
        {
            renderer.material.color.a += (alpha - renderer.material.color.a) * part;
        }
        foreach (Transform child in node)
        {
            Fade(child, part);
        }
    }
}
