using UnityEngine;

/// <summary>
/// Gives the spin a random speed between _min and _max degrees per frame on y only.
/// </summary>
public class SetRandomRotationSpeed : MonoBehaviour {

    [SerializeField]
    private float _min;

    [SerializeField]
    private float _max = 1;

    [SerializeField]
    Rotate _rotate;

	// Use this for initialization
	void Start () {
        _rotate.Vector = new Vector3(0f, Random.Range(_min, _max), 0f) ; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
