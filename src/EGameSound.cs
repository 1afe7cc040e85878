/// <summary>
/// Names the game's sound effects: win and fail results, attack and death sounds, item pickup and
/// thunder.
/// </summary>
public enum EGameSound { 
	Win, Failed, 
	BossAttack, BossDeath, MonsterDeath,
	PlayerSwordAttack, PlayerGunAttack,
	ItemPickup, ThunderSound
}
