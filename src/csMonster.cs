using UnityEngine;

/// <summary>
/// An enemy's type and life; at no life left it dies once and is counted.
/// </summary>
public class csMonster : MonoBehaviour
{
    public EnemyTypes EnemyType;
    [SerializeField] private float _life = 100f;

    private bool _dead;

    public void MonsterLife(float damage)
    {
        if (_dead)
        {
            return;
        }
        _life -= damage;
        if (_life <= 0)
        {
            _dead = true;
            GameModel.IncreaseEnemyKillCount(EnemyType);
            GameModel.RemoveEnemy(transform);
            GameModel.ActiveZombieCount--;
            GameModel.OnKillEnemyInvoke();
            Destroy(gameObject);
        }
    }
}
