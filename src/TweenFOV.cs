using UnityEngine;

/// <summary>
/// Tween the camera's field of view.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/Tween/Field of View")]
public class TweenFOV : UITweener
{
    /// <summary>
    /// Blended as from*(1-factor)+to*factor, without clamping. From 60 to 30 at factor 0.5 gives
    /// 45.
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

    public float fov { get { return cachedCamera.fieldOfView; } set { cachedCamera.fieldOfView = value; } }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate (float factor, bool isFinished) { cachedCamera.fieldOfView = from * (1f - factor) + to * factor; }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenFOV Begin (GameObject go, float duration, float to)
    {
        TweenFOV comp = UITweener.Begin<TweenFOV>(go, duration);
        // Captured from the camera so the zoom starts at its current field of view.
        comp.from = comp.fov;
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
