using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class LimitRigidbodyVelocity : MonoBehaviour
{
    [SerializeField] Rigidbody _rigidbody;
    public float maxSpeed = 10f;

    /// <summary>
    /// Runs every physics step, so the speed never stays above maxSpeed for longer than one step.
    /// </summary>
    private void FixedUpdate()
    {
        if (_rigidbody.velocity.magnitude > maxSpeed)
        {
            _rigidbody.velocity = Vector3.ClampMagnitude(_rigidbody.velocity, maxSpeed);
        }
    }
}
