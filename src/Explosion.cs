/*
 * Damages the player when the player enters the trigger and damage is enabled. By default the
 * amount runs from 7 to 14, because integer Random.Range leaves out its upper bound.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	[SerializeField]
	private bool _damageToPlayer = true;
	[SerializeField]
	private int _damageToPlayerMin = 7;
	[SerializeField]
	private int _damageToPlayerMax = 15;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player" && _damageToPlayer) {
			GameModel.CausePlayerDamage(UnityEngine.Random.Range(_damageToPlayerMin, _damageToPlayerMax));
		}
	}
}
