/*
 * Remembers the last Fence or RoadItem this object hit, clearing it on other hits except DeadBody.
 * TrySetChild parents the object to it, then removes this component.
 */
using UnityEngine;

public class MakeRigidbodyChild : MonoBehaviour
{
    public Transform CollisionTransform;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Fence" || collision.gameObject.tag == "RoadItem")
        {
            CollisionTransform = collision.transform;
        }
        else if (collision.gameObject.tag != "DeadBody")
        {
            CollisionTransform = null;
        }
    }

    public void TrySetChild()
    {
        if (CollisionTransform != null)
        {
            transform.parent = CollisionTransform;
        }
        Destroy(this);
    }
}
