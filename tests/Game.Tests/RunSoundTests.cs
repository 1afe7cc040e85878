/*
 * Tests of SoundsController: attack sounds by type with their delays, the sword slash rate limit,
 * and one-shot sound components that play when they start. Sounds builds a wired controller whose
 * clips Make creates 0.2 s long, so a played sound stops within a short run. Heard returns a 0/1
 * string for the given groups, in order.
 */
using UnityEngine;
using Xunit;

/// <summary>Sounds.</summary>
public partial class RunTests
{
    static SoundsController Sounds()
    {
        SoundsController sounds = Wire(Build("Sounds").AddComponent<SoundsController>());
        Engine.Frame();
        return sounds;
    }

    [Fact]
    public void AttackSoundsPlayByTypeAfterTheirDelay()
    {
        SoundsController sounds = Sounds();
        string[] groups = { "_enemySwords", "_enemyGrunts", "_enemyPunches", "_metalClangs", "_electricHit" };
        // Punch plays at once. The 0.3 s wait lets its 0.2 s clip end before the next step.
        sounds.PlayAttackSound(EnemyAttackSoundTypes.Punch);
        Assert.Equal("10000", Heard(sounds, groups));
        Engine.Run(0.3f);

        sounds.PlayAttackSound(EnemyAttackSoundTypes.SwordsNGrunts);
        sounds.PlayAttackSound(EnemyAttackSoundTypes.HitWithArms);
        sounds.PlayAttackSound(EnemyAttackSoundTypes.MetalClangs);
        sounds.PlayAttackSound(EnemyAttackSoundTypes.ElectricHit);
        // Nothing has played at 0.45 s. By 0.55 s swords, grunts and the electric hit play, and by
        // 0.95 s punches and metal clangs play.
        Engine.Run(0.45f);
        Assert.Equal("00000", Heard(sounds, groups));
        Engine.Run(0.1f);
        Assert.Equal("11001", Heard(sounds, groups));
        Engine.Run(0.4f);
        Assert.Equal("00110", Heard(sounds, groups));
        Engine.Run(0.3f);

        // HitWithArmsNGrunts plays grunts and punches together, starting between 0.45 s and 0.55
        // s.
        sounds.PlayAttackSound(EnemyAttackSoundTypes.HitWithArmsNGrunts);
        Engine.Run(0.45f);
        Assert.Equal("00000", Heard(sounds, groups));
        Engine.Run(0.1f);
        Assert.Equal("01100", Heard(sounds, groups));
    }

    [Fact]
    public void SwordSlashPlaysAtMostOncePerSecond()
    {
        SoundsController sounds = Sounds();
        // A slash at time zero is refused. One second later it plays, a slash 0.5 s after that is
        // refused, and one 1.1 s after the last accepted slash plays again.
        sounds.PlaySwordSlash();
        Assert.False(Playing(sounds, "_swordSlashGroup"));
        Engine.Run(1f);
        sounds.PlaySwordSlash();
        Assert.True(Playing(sounds, "_swordSlashGroup"));
        Engine.Run(0.5f);
        sounds.PlaySwordSlash();
        Assert.False(Playing(sounds, "_swordSlashGroup"));
        Engine.Run(0.6f);
        sounds.PlaySwordSlash();
        Assert.True(Playing(sounds, "_swordSlashGroup"));
    }

    [Fact]
    public void OneShotSoundsPlayOnStartEachOnAFreeSourceOfItsGroup()
    {
        SoundsController sounds = Sounds();
        Build("Splat").AddComponent<PlaySplatSound>();
        Build("Splat").AddComponent<PlaySplatSound>();
        Build("Kitten").AddComponent<PlayKittenSound>();
        Build("Explosion").AddComponent<PlayExplosionSound>();
        Engine.Frame();
        // The two splats take sources 0 and 1 of the splat group, and source 2 stays free.
        Assert.True(Playing(sounds, "_zombieSplatGroup", 1) && !Playing(sounds, "_zombieSplatGroup", 2));
        Assert.Equal("111", Heard(sounds, "_zombieSplatGroup", "_kittens", "_explosions"));
    }
}
