/*
 * Stores a serialized direction vector, which SetSpeed overwrites with the given value.
 */
using UnityEngine;

public class MoveTransformForward : MonoBehaviour
{
    [SerializeField] private Vector3 _direction;

    void Start ()
    {
    }
	

    void Update ()
    {
    }

    public void SetSpeed(Vector3 newDirection)
    {
        _direction = newDirection;
    }
}
