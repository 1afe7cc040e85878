/*
 * Destroys any Fence-tagged object that enters this trigger or keeps overlapping it.
 */
using UnityEngine;

public class DestroyOverlappingFence : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		Process (other);
	}

	void OnTriggerStay(Collider other) {
		Process (other);
	}

	private void Process(Collider other) {
		if (other.gameObject.tag == "Fence") {
			Destroy (other.gameObject);
		}
	}

}
