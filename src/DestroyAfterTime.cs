using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

	private float _timer = 0f;
	public float TimerMax = 5f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime;
		// Destroys the object once it has lived longer than TimerMax seconds.
		if (_timer > TimerMax) {
			Destroy (gameObject);
		}
	}
}
