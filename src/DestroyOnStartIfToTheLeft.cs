using UnityEngine;

public class DestroyOnStartIfToTheLeft : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes objects that are created at an X below 1.
		if (transform.position.x < 1f) {
			Destroy(this.gameObject);
		}
	}
	
}
