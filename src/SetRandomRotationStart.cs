/*
 * Turns the object to a random yaw of 0 to 359 whole degrees, 0.2 seconds after Start.
 */
using UnityEngine;

public class SetRandomRotationStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("Rotate", 0.2f);
	}

    private void Rotate()
    {
        transform.Rotate(0, Random.Range(0, 360), 0);
    }
	
}
