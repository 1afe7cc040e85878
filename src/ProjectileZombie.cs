/*
 * Counts time only while the renderer is visible, and after 2 or 3 seconds (int Random.Range
 * excludes 4) spawns an explosion effect half a unit up, updates the zombie count and enemy list,
 * and destroys itself.
 */
using UnityEngine;

public class ProjectileZombie : MonoBehaviour {

    float _timer;
    [SerializeField]
    Renderer _renderer;
    float _timerMax = 1f;

	// Use this for initialization
	void Start () {
        _timerMax = Random.Range(2, 4);
	}
	
	// Update is called once per frame
	void Update () {
        if (_renderer.isVisible)
        {
            _timer += Time.deltaTime;
            if (_timer > _timerMax)
            {
                var position = transform.position;
                position.y += 0.5f;
                GameFactory.CreateGameObject("Game/ZombieExplodeFx", position);
                GameModel.ActiveZombieCount--;
                GameModel.RemoveEnemy(transform);
                Destroy(gameObject);
            }
        }
	}
}
