/*
 * Registers itself in GameModel and, every 1.2 seconds, moves to the next wave once the player
 * passes the current wave's NextWavePlayerX, stopping at the last wave. GetEnemyType draws a
 * random type from the current wave.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

    [SerializeField]
    public csGameManager gameManager;

    private float _timerEnemy = 0;
	private float _timerEnemyMax = 0;
	private float _timerGlobal = 0;
	[SerializeField]
	private EnemySpawnWaveInfo[] _waves;
	private int _waveIndex;

	private void NextTimer () {

	}

	// Use this for initialization
	void Start () {

		GameModel.EnemySpawner = this;

		InvokeRepeating ("CheckNextWave", 0f, 1.2f);
	}

	private void CheckNextWave() {
		if (_waveIndex < _waves.Length - 1) {
			// Moves forward at most one wave per check, so several thresholds passed at once are
			// caught up over later checks.
			if (GameModel.PlayerTransform.position.x > _waves[_waveIndex].NextWavePlayerX) {
				_waveIndex++;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public EnemyTypes GetEnemyType() {
		return _waves [_waveIndex].GetEnemyToSpawn ();
	}
}
