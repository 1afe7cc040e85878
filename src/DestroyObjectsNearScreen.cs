/*
 * Deletes road items that enter this trigger, based on depth. A trigger nearer than z 4.5 removes
 * items past z 3, and one beyond z 16 removes items before z 17. In any other case, an item
 * farther back than the trigger is removed.
 */
using UnityEngine;

public class DestroyObjectsNearScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "RoadItem") {
			if (this.transform.position.z < 4.5f) {
				if (other.transform.position.z > 3f) {
					Destroy (other.gameObject);
					return;
				}
			}
			if (this.transform.position.z > 16f) {
				if (other.transform.position.z < 17f) {
					Destroy (other.gameObject);
					return;
				}
			}
			if (this.transform.position.z < other.transform.position.z) {
				Destroy (other.gameObject);
			}
		}
	}
}
