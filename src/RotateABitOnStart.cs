/*
 * Half the time, turns the object by -20 to 19 degrees about y on start.
 */
using UnityEngine;

public class RotateABitOnStart : MonoBehaviour {



    // Use this for initialization
    void Start()
    {
        if (Random.value > 0.5f)
        {
            transform.Rotate(0, Random.Range(-20, 20), 0);
        }
    }
}
