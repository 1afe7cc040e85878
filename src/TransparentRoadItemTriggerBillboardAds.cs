/*
 * Billboard variant: one renderer takes _transparent while a Player-tagged collider is inside and
 * goes back to _normal on exit, with IsTransparent tracking the state.
 */
using UnityEngine;

public class TransparentRoadItemTriggerBillboardAds : TransparentItemTrigger {

    [SerializeField]
    private Renderer _renderer;

    public override void ProcessOnTriggerEnter(Collider other)
    {
        // A missing renderer makes this component destroy itself on the next trigger event, before
        // any tag check.
        if (_renderer == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            _renderer.material = _transparent;
            IsTransparent = true;
        }
    }

    public override void ProcessOnTriggerExit(Collider other)
    {
        if (_renderer == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            _renderer.material = _normal;
            IsTransparent = false;
        }
    }
}
