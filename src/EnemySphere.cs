/*
 * After movement each frame, places the enemy 0.7 units above untagged or RoadItem ground found
 * within 5 units below it.
 */
using UnityEngine;

public class EnemySphere : EnemyBase {

	void LateUpdate () {
        RaycastHit hit;
		if (Physics.Raycast (transform.position, Vector3.down, out hit, 5f)) {
			if (hit.transform.tag == "Untagged" || hit.transform.tag == "RoadItem") {
				Vector3 pos = transform.position;
				pos.y = hit.point.y + 0.7f;
				transform.position = pos;
			}
		}
	}

}
