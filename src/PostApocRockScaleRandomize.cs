using UnityEngine;

/// <summary>
/// Widens x and z by 0 to 50% and changes y by -50% to +30% of its current size, so rocks vary
/// without any axis shrinking to zero.
/// </summary>
public class PostApocRockScaleRandomize : MonoBehaviour {



	// Use this for initialization
	void Start () {
        // Example: a scale of (2, 2, 2) becomes x and z between 2 and 3, and y between 1 and 2.6.
        transform.localScale = new Vector3(transform.localScale.x + transform.localScale.x * Random.value * 0.5f, transform.localScale.y + Random.Range(- transform.localScale.y * 0.5f, transform.localScale.y * 0.3f), transform.localScale.z + transform.localScale.z * Random.value * 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
