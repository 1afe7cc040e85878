/*
 * Names every enemy kind, covering regular enemies, bosses, spheres and a turret, as one flat
 * enum.
 */
using UnityEngine;

/// <summary>
/// Values are implicit, so each equals its position: WhiteZombie is 0 and EnemyDungenoSama is 44.
/// Inserting a name mid-list shifts every later number and changes any value stored as a number.
/// </summary>
public enum EnemyTypes { WhiteZombie, EnemyStickman, EnemyStickmanZombie, SoulBoss, SpikyZombie, ExplodingZombie, DemonZombie, HellZombie, AlienZombie, DemonZombieBoss, HellZombieBoss, AlienZombieBoss, ZombieGlob, AlienTurret, HellSphere, AlienSphere, EnemyStickmanRed, EnemyStickmanBlue, EnemyStickmanYellow, StickmanBossWhite, StickmanBossRed, StickmanBossBlue, StickmanBossOrc, EnemyStickmanWhite, EnemyStickmanSailor, StickmanBossSailor, EnemyStickmanRaider, EnemyStickmanOrc, EnemyStickmanCyber, StickmanBossCyber, EnemySpiderCyber, EnemyCyberBull, EnemySingularity, EnemyStickmanApocBot, EnemyStickmanApocRaider, EnemyMutantSpider, StickmanApocRaiderBoss, EnemyRonin, EnemyIkkoIkki, EnemyAshigaru, EnemyEgypt1, EnemyEgypt2, EnemyEgypt3, EnemyDemonKun, EnemyDungenoSama }
