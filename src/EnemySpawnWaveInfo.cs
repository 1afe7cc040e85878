/*
 * Holds the enemy types for one wave and the player X beyond which the next wave begins.
 */
using UnityEngine;

public class EnemySpawnWaveInfo : MonoBehaviour {

	[SerializeField]
	private EnemyTypes[] _enemyTypes;
	public int NextWavePlayerX = 10;

	public EnemyTypes GetEnemyToSpawn() {
		int index = UnityEngine.Random.Range (0, _enemyTypes.Length);
		return _enemyTypes[index];
	}
}
