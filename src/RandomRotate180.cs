using UnityEngine;

/// <summary>
/// Turns a prop around half the time for visual variety.
/// </summary>
public class RandomRotate180 : MonoBehaviour {



	// Use this for initialization
	void Start () {
        if (Random.value > 0.5f)
        {
            transform.Rotate(0, 180, 0);
        }
	}
}
