// Stand-in for iTween: moves and scales an object over a time with the frame loop.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    bool scale;

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, false, target.transform.position, position, time);
    }

    public static void MoveFrom(GameObject target, Vector3 position, float time)
    {
        Launch(target, false, position, target.transform.position, time);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, true, target.transform.localScale, scale, time);
    }

    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
        Launch(target, true, scale, target.transform.localScale, time);
    }

    static void Launch(GameObject target, bool scale, Vector3 from, Vector3 to, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        tween.Apply(0);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Apply(elapsed / time);
        if (elapsed >= time)
            Destroy(this);
    }

    void Apply(float t)
    {
        // Moves linearly in this stub, unlike iTween, whose default ease type is easeOutExpo.
        if (scale)
            transform.localScale = Vector3.Lerp(from, to, t);
        else
            transform.position = Vector3.Lerp(from, to, t);
    }
}
