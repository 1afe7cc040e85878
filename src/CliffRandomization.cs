/*
 * On start, randomly shifts the object up to three units vertically and changes its Y scale by up
 * to 0.3 either way.
 */
using UnityEngine;

public class CliffRandomization : MonoBehaviour {

	void Start () {
		float offset = Random.Range(-3f, 3f);
		float scale = Random.Range(-0.3f, 0.3f);
		transform.Translate(0, offset, 0);
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + scale, transform.localScale.z);
	}
}
