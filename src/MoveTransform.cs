/*
 * Moves the object each frame by _direction in units per second, in its local space.
 */
using UnityEngine;

public class MoveTransform : MonoBehaviour
{


	[SerializeField] private Vector3 _direction;

	void Start ()
	{
	}

    void Update ()
    {
        transform.Translate(_direction * Time.deltaTime);
    }


    public void SetSpeed(Vector3 newDirection)
    {
        _direction = newDirection;
    }
}
