using UnityEngine;

public class RagdollAddRandomForce : MonoBehaviour {

	[SerializeField]
	private Rigidbody _rigidBody;

	// Use this for initialization
	void Start () {
		int offset = 700;
		// Each component is an integer in [-700, 700), and the force is applied only in X and Z.
		int x = Random.Range (-offset, offset);
		int y = Random.Range (-offset, offset);
		int z = Random.Range (-offset, offset);
		_rigidBody.AddForce (x, 0, z);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
