// Stand-in for the iTween animation library: RotateTo, which turns an object to the target angles
// over the time and ends exactly on them. As in iTween, the tween is a component on the object and a
// new rotation replaces the one running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, passed;
    bool isLocal;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) => RotateTo(target, Hash("rotation", rotation, "time", time));

    /// <summary>Keys: "rotation" (Euler angles), "time" (seconds) and "islocal".</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (!tween)
            tween = target.AddComponent<iTween>();
        tween.isLocal = args["islocal"] is true;
        tween.from = tween.isLocal ? target.transform.localEulerAngles : target.transform.eulerAngles;
        tween.to = (Vector3)args["rotation"];
        tween.time = (float)args["time"];
        tween.passed = 0;
    }

    void Update()
    {
        passed += Time.deltaTime;
        float ratio = Math.Min(passed / time, 1);
        Vector3 angles = new Vector3(Turn(from.x, to.x, ratio), Turn(from.y, to.y, ratio), Turn(from.z, to.z, ratio));
        if (isLocal)
            transform.localEulerAngles = angles;
        else
            transform.eulerAngles = angles;
        if (ratio >= 1)
            Destroy(this);
    }

    /// <summary>The angle that part of the way along the shorter turn.</summary>
    static float Turn(float from, float to, float ratio) => from + (((to - from) % 360 + 540) % 360 - 180) * ratio;
}
