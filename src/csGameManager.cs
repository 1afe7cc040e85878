using UnityEngine;

/// <summary>
/// Starts a run when the Game scene loads, keeps the game time and spawns enemies.
/// </summary>
public class csGameManager : MonoBehaviour
{
    [SerializeField] private Transform _cameraPivot;

    /// <summary>
    /// Runs in Awake, so the run's state is ready before any Start reads it.
    /// </summary>
    void Awake()
    {
        GameModel.GameManager = this;
        GameModel.CameraPivot = _cameraPivot;
        RoadSegmentsRegistry.Init();
        GameModel.StartGame();
    }

    void Update()
    {
        GameModel.GameTime += Time.deltaTime;
    }

    /// <summary>
    /// Enemy prefabs are loaded from Resources/Game/Enemies by their type's name.
    /// </summary>
    public void SpawnEnemy(EnemyTypes enemyType, int count, Vector3 position)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject enemy = GameFactory.CreateGameObject("Game/Enemies/" + enemyType, position);
            GameModel.AddEnemy(enemy.transform);
            GameModel.ActiveZombieCount++;
        }
    }
}
