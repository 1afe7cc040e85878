/*
 * Removes road items that enter this trigger ahead of it on X, but only while this object's depth
 * is below 2 or above 7.9.
 */
using UnityEngine;

public class DestroyApocObjectsNearScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "RoadItem") {
			if (other.transform.position.x > this.transform.position.x) {
				if (this.transform.position.z < 2f) {
					Destroy(other.gameObject);
				} else
				if (this.transform.position.z > 7.9f) {
					Destroy(other.gameObject);
				}
			}
		}
	}
}
