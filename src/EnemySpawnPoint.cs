/*
 * Spawns a limited batch of enemies from this point. Once the level has run for two seconds,
 * Update counts down a random timer, and spawning goes ahead only while the active zombie count is
 * under the location's cap. A repeating check keeps dist updated and destroys the point when the
 * player comes within 15 units.
 */
using UnityEngine;

public class EnemySpawnPoint : MonoBehaviour {

	private float _timer;
	private Transform _pointToSpawn;
	private float _distToDestroy = 15f;
	private float _minSpawnDist = 34f;
	private int _enemyCount = 6;
	private float _timerMin = 3f;
	private float _timerMax = 7f;
	/// <summary>
	/// Starts at 100 so that no spawn happens before the first distance check runs.
	/// </summary>
	private float dist = 100f;

	// Use this for initialization
	void Start () {
		
		_timerMin = GameModel.LocationInfo.ZombieSpawnTimerMin;
		_timerMax = GameModel.LocationInfo.ZombieSpawnTimerMax;
		// The repeat interval is drawn once for each point, between one and two seconds.
		InvokeRepeating ("CheckDistToDestroy", 1f, 1f + Random.value);
	}
	
	// Update is called once per frame
	void Update () {

		if (Time.timeSinceLevelLoad > 2f) {
			_timer -= Time.deltaTime;
			if (_timer < 0) {
				
				
				if (GameModel.ActiveZombieCount < GameModel.LocationInfo.MaxZombieCount) {
					SpawnEnemy ();
				}
			}
		}
	}

	private void NextTimer() {
		_timer = Random.Range (_timerMin, _timerMax);
	}

	private void SpawnEnemy() {
		NextTimer ();
		Vector3 camPos = GameModel.CameraPivot.position;
		camPos.z = 17;
		float distance = Vector3.Distance (this.transform.position, camPos);
		// Spawns only when the player is within 34 units and this point is over 15 units from the
		// camera pivot moved to depth 17. Otherwise it retries after one second.
		if (dist < _minSpawnDist && distance > 15) {
			if (_enemyCount > 0) {
				EnemyTypes enemyType = GameModel.EnemySpawner.GetEnemyType();
				Vector3 vec = this.transform.position;
				if (Random.value > 0.5f) {
				}

				GameModel.GameManager.SpawnEnemy (enemyType, 1, vec);
			}
			// Six passes spawn enemies; the seventh drops the count below zero and destroys the
			// point.
			_enemyCount--;
			if (_enemyCount < 0) {
				Destroy(this.gameObject);
			}
		}
		else {
			_timer = 1;
		}
	}

	void OnBecameVisible() {
		
	}

	void CheckDistToDestroy() {
		dist = Vector3.Distance (this.transform.position, GameModel.PlayerTransform.position);
		if (dist < _distToDestroy) {
			Destroy(this.gameObject);
		}
	}
}
