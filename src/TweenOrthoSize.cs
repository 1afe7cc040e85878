using UnityEngine;

/// <summary>
/// Tween the camera's orthographic size.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/Tween/Orthographic Size")]
public class TweenOrthoSize : UITweener
{
    /// <summary>
    /// Blended as from*(1-factor)+to*factor, without clamping. From 5 to 10 at factor 0.25 gives
    /// 6.25.
    /// </summary>
    public float from;
    public float to;

    Camera mCam;

    /// <summary>
    /// Camera that's being tweened.
    /// </summary>

    public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

    /// <summary>
    /// Tweened value.
    /// </summary>

    public float orthoSize { get { return cachedCamera.orthographicSize; } set { cachedCamera.orthographicSize = value; } }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate (float factor, bool isFinished) { cachedCamera.orthographicSize = from * (1f - factor) + to * factor; }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenOrthoSize Begin (GameObject go, float duration, float to)
    {
        TweenOrthoSize comp = UITweener.Begin<TweenOrthoSize>(go, duration);
        // Captured from the camera so the zoom starts at its current size.
        comp.from = comp.orthoSize;
        comp.to = to;

        // A zero or negative duration applies the target at once and disables the tweener.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
