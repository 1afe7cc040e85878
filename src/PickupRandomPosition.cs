using UnityEngine;

/// <summary>
/// Shifts a pickup sideways in depth once when it spawns.
/// </summary>
public class PickupRandomPosition : MonoBehaviour {



	// Use this for initialization
	void Start () {
        // Random.Range with int arguments excludes the max, so this gives a whole offset from -7
        // to 6.
        transform.Translate(0, 0, Random.Range(-7,7));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
