/*
 * Destroys this object as soon as it touches a RoadItem-tagged collider, or while it keeps
 * overlapping one.
 */
using UnityEngine;

public class DestroyThisOnCollision : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		Process (other);
	}

	void OnTriggerStay(Collider other) {
		Process (other);
	}

	private void Process(Collider other) {
		if (other.gameObject.tag == "RoadItem") {
			Destroy(this.gameObject);
		}
	}
}
