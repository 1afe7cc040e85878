/*
 * Keeps the ragdoll physical for 1.5 seconds. It then removes the joints and rigidbodies, asks
 * each MakeRigidbodyChild to TrySetChild, and removes this component, so the teardown runs once.
 */
using UnityEngine;

public class EnemyRagdoll : MonoBehaviour {

	private float _timer;
	[SerializeField]
	private CharacterJoint[] _joints;
	[SerializeField]
	private Rigidbody[] _rigidBodies;
	[SerializeField]
	private MakeRigidbodyChild[] _childFind;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime;
		if (_timer > 1.5f) {
			for (int i = 0; i < _joints.Length; i++)
			{
				Destroy(_joints[i]);
			}
			for (int i = 0; i < _rigidBodies.Length; i++)
			{
				Destroy(_rigidBodies[i]);
			}
			for (int i = 0; i < _childFind.Length; i++)
			{
				_childFind[i].TrySetChild();
			}
			Destroy(this);
		}
	}
}
