/*
 * After Init, copies the target's x onto this object every 0.25 s, leaving y and z alone, and
 * destroys this object once the target is gone.
 */
using UnityEngine;

public class UpdateTransparentTriggerPosition : MonoBehaviour {

    private Transform _target;
	// Use this for initialization
    public void Init(Transform target)
    {
        _target = target;
        InvokeRepeating("UpdatePosition", 0f, 0.25f);
    }

    private void UpdatePosition()
    {
        if (_target == null)
        {
            Destroy(gameObject);
            return;
        }
        Vector3 pos = transform.position;
        pos.x = _target.position.x;
        transform.position = pos;
    }
}
