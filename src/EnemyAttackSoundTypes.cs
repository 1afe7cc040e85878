/*
 * Lists the sound sets an enemy attack can use, numbered from zero in declared order.
 */
using UnityEngine;

public enum EnemyAttackSoundTypes { Punch, SwordsNGrunts, HitWithArms, HitWithArmsNGrunts, MetalClangs, ElectricHit }
