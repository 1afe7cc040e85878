using UnityEngine;

/// <summary>
/// Tween the object's transparency.
/// </summary>

[AddComponentMenu("NGUI/Tween/Alpha")]
public class TweenAlpha : UITweener
{
    /// <summary>
    /// Prefers a panel on this object. A child widget is looked up only when there is no panel, so
    /// at most one of the two targets is set.
    /// </summary>
    Transform mTrans;
    UIWidget mWidget;
    UIPanel mPanel;

    /// <summary>
    /// Tweened alpha value.
    /// </summary>

    public float from = 1f;

    /// <summary>
    /// Tweened alpha value.
    /// </summary>

    public float to = 1f;

    /// <summary>
    /// Tweener's current value.
    /// </summary>

    public float alpha
    {
        get
        {
            if (mWidget != null) return mWidget.alpha;
            if (mPanel != null) return mPanel.alpha;
            // With neither a panel nor a widget, the tween reads 0 and its writes go nowhere.
            return 0f;
        }
        set
        {
            if (mWidget != null) mWidget.alpha = value;
            else if (mPanel != null) mPanel.alpha = value;
        }
    }

    void Awake()
    {
        mPanel = GetComponent<UIPanel>();
        if (mPanel == null) mWidget = GetComponentInChildren<UIWidget>();
    }

    /// <summary>
    /// Tween's update function.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenAlpha Begin (GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        // Starting from the current alpha lets a new tween continue from wherever an earlier one
        // stopped.
        comp.from = comp.alpha;
        comp.to = alpha;

        // A zero or negative duration jumps straight to the target and disables the tweener.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
