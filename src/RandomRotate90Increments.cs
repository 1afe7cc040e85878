/*
 * After a 0.2 second delay, turns the object about y by 0, 90, 180, 270 or 360 degrees.
 */
using UnityEngine;

public class RandomRotate90Increments : MonoBehaviour {

    int[] rotations;
	// Use this for initialization
	void Start () {
        Invoke("Rotate", 0.2f);
	}

    void Rotate()
    {
        transform.Rotate(0, 90 * Random.Range(0,5),  0);
    }
}
