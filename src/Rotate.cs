using UnityEngine;

/// <summary>
/// Spins the object by Vector degrees every frame, so the speed follows the frame rate.
/// </summary>
public class Rotate : MonoBehaviour {

    [SerializeField]
    public Vector3 Vector;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector);
	}
}
