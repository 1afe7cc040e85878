/*
 * Works as a clearing volume: anything touching its trigger is destroyed unless it is tagged
 * GameFinish, Road or Border.
 */
using UnityEngine;

public class DestroyOtherOnCollision : MonoBehaviour {

	[SerializeField]
	private Rigidbody _rigidbody;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Adds a little upward velocity every frame, so the body's upward speed grows by 0.1 each
		// second.
		_rigidbody.velocity += new Vector3(0, 0.1f * Time.deltaTime, 0);
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag != "GameFinish" &&
		    other.gameObject.tag != "Road" &&
		    other.gameObject.tag != "Border") {
			Destroy (other.gameObject);
		}
	}

	/// <summary>
	/// Runs again while the overlap lasts, so objects that stay inside across frames are removed
	/// too.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag != "GameFinish" &&
		    other.gameObject.tag != "Road" &&
		    other.gameObject.tag != "Border") {
			Destroy (other.gameObject);
		}
	}
}
