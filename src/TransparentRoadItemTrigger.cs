/*
 * Makes one renderer transparent while a Player-tagged collider is inside the trigger and restores
 * the normal material when it leaves, setting IsTransparent to match.
 */
using UnityEngine;

public class TransparentRoadItemTrigger : TransparentItemTrigger
{
    [SerializeField]
    private Renderer _renderer;

    public override void ProcessOnTriggerEnter(Collider other)
    {
        // If the renderer is gone, the component destroys itself, so later events do nothing.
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
