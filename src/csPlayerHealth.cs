using UnityEngine;

/// <summary>
/// Takes damage for the player and tells the HUD.
/// </summary>
public class csPlayerHealth : MonoBehaviour
{
    void Awake()
    {
        GameModel.PlayerHealth = this;
    }

    /// <summary>
    /// Armor takes the hit first, as GameModel.CausePlayerDamage rules.
    /// </summary>
    public void PlayerHealth(float damage)
    {
        GameModel.CausePlayerDamage(damage);
        GameModel.OnHealthChangedInvoke();
        GameModel.OnHealthbarFlashDamageInvoke();
    }
}
