/*
 * Half the time, gives the object a random 0 to 359 degree y turn on start.
 */
using UnityEngine;

public class RotateOnStart : MonoBehaviour {



	// Use this for initialization
	void Start () {
        if (Random.value > 0.5f)
        {
            transform.Rotate(0, Random.Range(0, 360), 0);
        }
	}
}
