/*
 * Applies the transparent material to every renderer in a list while the player is inside the
 * trigger, and the normal material on exit. Unlike the single-renderer versions, it leaves
 * IsTransparent unchanged.
 */
using UnityEngine;

public class TransparentRoadItemTriggerMultiple : TransparentItemTrigger
{
    [SerializeField]
    private Renderer[] _renderers;

    public override void ProcessOnTriggerEnter(Collider other)
    {
        // Only a null array removes the component; null entries are skipped, so the other
        // renderers still switch.
        if (_renderers == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] != null)
                {
                    _renderers[i].material = _transparent;
                }
            }
        }
    }

    public override void ProcessOnTriggerExit(Collider other)
    {
        if (_renderers == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] != null)
                {
                    _renderers[i].material = _normal;
                }
            }
        }
    }
}
