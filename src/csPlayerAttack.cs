using UnityEngine;

/// <summary>
/// The player's attacks: the sword swing, and the energy and cyber attacks that need a full meter.
/// </summary>
public class csPlayerAttack : MonoBehaviour
{
    [SerializeField] private float _swingTime = 0.3f;
    [SerializeField] private float _reach = 3f;
    /// <summary>
    /// Each level of the equipped sword adds this damage again.
    /// </summary>
    [SerializeField] private float _swordDamage = 50f;

    private float _swingTimer;

    void Update()
    {
        if (_swingTimer > 0)
        {
            _swingTimer -= Time.deltaTime;
            if (_swingTimer <= 0)
            {
                GameModel.PlayerAttacking = false;
            }
        }
    }

    /// <summary>
    /// A swing ends with the player, so the next run does not start attacking.
    /// </summary>
    void OnDisable()
    {
        _swingTimer = 0;
        GameModel.PlayerAttacking = false;
    }

    /// <summary>
    /// While the swing lasts, road items touching the player take damage; monsters in reach are hit
    /// at once.
    /// </summary>
    public void RangeAttack()
    {
        GameModel.PlayerAttacking = true;
        _swingTimer = _swingTime;
        GameModel.SoundsController.PlaySwordSlash();

        float damage = _swordDamage * (1 + GameModel.SwordAddedDamageFactor);
        Transform[] enemies = GameModel.EnemiesList.ToArray();
        for (int i = 0; i < enemies.Length; i++)
        {
            if (enemies[i] != null && Vector3.Distance(enemies[i].position, transform.position) <= _reach)
            {
                csMonster monster = enemies[i].GetComponent<csMonster>();
                if (monster != null)
                {
                    monster.MonsterLife(damage);
                }
            }
        }
    }

    public void EnergyAttack()
    {
        if (GameModel.PowerEnergyFill < 1f)
        {
            return;
        }
        GameModel.FillPowerEnergy(-1f);
        GameFactory.CreateGameObject("Game/EnergyAttack", transform.position);
        GameModel.SoundsController.PlayExplosion();
    }

    public void CyberAttack()
    {
        if (GameModel.CyberAttackFill < 1f)
        {
            return;
        }
        GameModel.FillCyberEnergy(-1f);
        GameFactory.CreateGameObject("Game/CyberAttack", transform.position);
        GameModel.SoundsController.PlayElectricExplosions();
    }
}
