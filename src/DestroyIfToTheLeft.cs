/*
 * Each frame, destroys the object once it trails the player by more than _minx units on X. An
 * enemy is first removed from GameModel, which also lowers the active zombie count.
 */
using UnityEngine;

public class DestroyIfToTheLeft : MonoBehaviour {

	[SerializeField]
	private bool isEnemy;
	[SerializeField]
	private bool isRagdoll;
	[SerializeField]
	private float _minx = 60f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (GameModel.PlayerTransform != null) {
			if (this.transform.position.x < GameModel.PlayerTransform.position.x - _minx) {
				if (isEnemy) {
					GameModel.RemoveEnemy(this.transform);
					GameModel.ActiveZombieCount--;
				}
				Destroy (gameObject);	
			}
		} 
	}
}
