/*
 * On start, with about even odds, mirrors the object by negating its local x scale.
 */
using UnityEngine;

public class RandomFlipX : MonoBehaviour {



	// Use this for initialization
	void Start () {
        if (Random.value > 0.5f)
        {
            Debug.Log(gameObject.name);
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
	}
}
