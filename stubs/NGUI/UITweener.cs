// Stand-in for NGUI's tweens (a package that is not here): UITweener runs a factor from 0 to 1 over
// its duration and hands it to the subclass; UIWidget and UIPanel hold the alpha that TweenAlpha sets.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float _factor;

    /// <summary>Adds or finds the tween on the object, restarts it and enables it.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp._factor = 0f;
        comp.enabled = true;
        return comp;
    }

    void Update()
    {
        _factor += duration > 0f ? Time.deltaTime / duration : 1f;
        bool finished = _factor >= 1f;
        Sample(finished ? 1f : _factor, finished);
        if (finished) enabled = false;
    }

    public void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
