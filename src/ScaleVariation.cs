/*
 * Adds one random amount to all three scale axes, so a scale of 1 with the default 0.5 ends
 * between 0.5 and 1.5.
 */
using UnityEngine;

public class ScaleVariation : MonoBehaviour {

    [SerializeField]
    private float _variation = 0.5f;
	// Use this for initialization
	void Start () {
        float v = Random.Range (-_variation, _variation);
        transform.localScale = new Vector3(transform.localScale.x + v,
            transform.localScale.y + v, transform.localScale.z + v) ;
	}
}
