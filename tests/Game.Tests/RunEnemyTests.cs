/*
 * Tests of enemy behaviour during a run and of the kill streak text. The enemy tests cover wave
 * choice by the player's x, spawn points, counting a monster's death, removing things left behind,
 * the exploding zombie, ragdolls, spheres, boss anchors and the random ragdoll push. Most tests
 * build an inactive scene with Scene and register enemy prefabs with Enemy. They then add the
 * objects under test, activate everything with Go and advance time with Engine.Run or
 * Engine.Frame. The assertions read GameModel's shared state, the objects' own fields and whether
 * objects were destroyed.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Enemies and the kill streak text.</summary>
public partial class RunTests
{
    /// <summary>
    /// Builds a spawner with one wave per given type, in order. Each wave holds a single enemy
    /// type, and wave i gets NextWavePlayerX 10 * (i + 1), so three waves get 10, 20 and 30.
    /// </summary>
    static EnemySpawner Spawner(GameObject root, params EnemyTypes[] waveTypes)
    {
        EnemySpawner spawner = Build("Spawner", root).AddComponent<EnemySpawner>();
        // Select's index gives each wave a distinct name and threshold, and the whole array is
        // placed in the spawner's private _waves field.
        Set(spawner, "_waves", waveTypes.Select((type, i) =>
        {
            EnemySpawnWaveInfo wave = Build("Wave" + i, spawner.gameObject).AddComponent<EnemySpawnWaveInfo>();
            Set(wave, "_enemyTypes", new[] { type });
            wave.NextWavePlayerX = 10 * (i + 1);
            return wave;
        }).ToArray());
        return spawner;
    }

    [Fact]
    public void WavesAdvanceWithThePlayersXAndStopAtTheLast()
    {
        GameObject root = Scene();
        EnemySpawner spawner = Spawner(root, EnemyTypes.EnemyRonin, EnemyTypes.EnemyAshigaru, EnemyTypes.EnemyIkkoIkki);
        Go(root);
        Assert.Equal(EnemyTypes.EnemyRonin, spawner.GetEnemyType());

        // At x 15 the player is past the first threshold (10) but not the second (20). After 1.3 s
        // the spawner is expected on the second wave, and the extra 1.2 s checks that it does not
        // advance again while the player stays put.
        GameModel.PlayerTransform.position = new Vector3(15, 0, 0);
        Engine.Run(1.3f);
        Assert.Equal(EnemyTypes.EnemyAshigaru, spawner.GetEnemyType());
        Engine.Run(1.2f);
        Assert.Equal(EnemyTypes.EnemyAshigaru, spawner.GetEnemyType());
        // At x 100 every threshold is passed, and the spawner is expected to settle on the last
        // wave without raising any exception.
        GameModel.PlayerTransform.position = new Vector3(100, 0, 0);
        Engine.Run(3.6f);
        Assert.Equal(EnemyTypes.EnemyIkkoIkki, spawner.GetEnemyType());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SpawnPointSpawnsAfterTwoSecondsWithinTheCapAndGoesWhenThePlayerIsNear()
    {
        GameObject root = Scene();
        Spawner(root, EnemyTypes.EnemyRonin);
        GameObject point = Build("SpawnPoint", root);
        point.transform.position = new Vector3(30, 0, 0);
        point.AddComponent<EnemySpawnPoint>();
        // Registers the Ronin prefab under its resource path, ahead of the first spawn.
        Enemy(EnemyTypes.EnemyRonin);
        Go(root);
        // Leaving room for exactly one more zombie lets the test see one spawn and then see the
        // cap hold back any more.
        GameModel.ActiveZombieCount = GameModel.LocationInfo.MaxZombieCount - 1;

        // 1.9 s is just under the two-second delay and 2.2 s is just over it. The single enemy
        // appears at the point's own position.
        Engine.Run(1.9f);
        Assert.Equal(0, GameModel.GetEnemiesCount());
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(30, 0, 0), Assert.Single(GameModel.EnemiesList).position);
        Engine.Run(20f);
        Assert.Single(GameModel.EnemiesList);
        Assert.Equal(GameModel.LocationInfo.MaxZombieCount, GameModel.ActiveZombieCount);

        // The player moves to 10 units from the point, and within 2.1 s the point is expected to
        // be destroyed. Unity's overloaded == reports a destroyed object as null.
        GameModel.PlayerTransform.position = new Vector3(20, 0, 0);
        Engine.Run(2.1f);
        Assert.True(point == null);
    }

    [Fact]
    public void MonsterDeathIsCountedOnce()
    {
        Go(Scene());
        Enemy(EnemyTypes.EnemyAshigaru);
        GameModel.GameManager.SpawnEnemy(EnemyTypes.EnemyAshigaru, 2, Vector3.zero);
        csMonster monster = GameModel.EnemiesList[0].GetComponent<csMonster>();
        int kills = 0;
        GameModel.GameAction onKill = () => kills++;
        GameModel.OnKillEnemy += onKill;
        // The first 60 damage does not kill. The second kill must raise OnKillEnemy exactly once,
        // and the third hit, on a monster already dead, must change nothing.
        monster.MonsterLife(60);
        int killsAlive = kills;
        monster.MonsterLife(60);
        monster.MonsterLife(60);
        // The handler is removed from the static event so this test's closure does not keep
        // counting in later tests.
        GameModel.OnKillEnemy -= onKill;

        Assert.Equal((0, 1), (killsAlive, kills));
        // Right after death one Ashigaru kill is recorded, while ActiveZombieCount and the enemies
        // list still read 1. The object itself is gone only after the next frame.
        Assert.Equal((1, 1, 1), (GameModel.KilledEnemiesCount[EnemyTypes.EnemyAshigaru], GameModel.ActiveZombieCount, GameModel.GetEnemiesCount()));
        Engine.Frame();
        Assert.True(monster == null);
    }

    [Fact]
    public void EnemiesAndPropsLeftBehindAreRemoved()
    {
        Go(Scene());
        // The component goes on the registered prefab, so every spawned Ronin gets one with
        // isEnemy set. The prop below has it without isEnemy.
        Set(Enemy(EnemyTypes.EnemyRonin).gameObject.AddComponent<DestroyIfToTheLeft>(), "isEnemy", true);
        Spawn(EnemyTypes.EnemyRonin, -50);
        Spawn(EnemyTypes.EnemyRonin, 0);
        Transform near = GameModel.EnemiesList[1];
        GameObject prop = Build("Prop");
        prop.transform.position = new Vector3(-50, 0, 0);
        prop.AddComponent<DestroyIfToTheLeft>();
        // With the player not yet moved, both enemies and the prop at x -50 survive half a second.
        Engine.Run(0.5f);
        Assert.Equal(2, GameModel.GetEnemiesCount());
        Assert.True(prop != null);

        // With the player at x 20, one frame removes the enemy and prop at x -50 but keeps the
        // enemy at x 0, 20 units behind. It also drops ActiveZombieCount to 1.
        GameModel.PlayerTransform.position = new Vector3(20, 0, 0);
        Engine.Frame();
        Assert.Equal(near, Assert.Single(GameModel.EnemiesList));
        Assert.Equal(1, GameModel.ActiveZombieCount);
        Assert.True(prop == null);
    }

    [Fact]
    public void ExplodingZombieBurstsOnlyOnScreenAndItsBlastHurtsThePlayerOnce()
    {
        Go(Scene());
        // The blast prefab is a trigger scaled by 3, large enough to reach the player's collider
        // from the zombie at x 1.
        GameObject blast = Prefab("Game/ZombieExplodeFx", size: 3);
        blast.AddComponent<BoxCollider>().isTrigger = true;
        blast.AddComponent<Explosion>();
        csMonster zombie = Enemy(EnemyTypes.ExplodingZombie);
        // The prefab gets its own Renderer, placed in ProjectileZombie's _renderer. The test then
        // toggles that renderer on the spawned copy.
        Set(zombie.gameObject.AddComponent<ProjectileZombie>(), "_renderer", zombie.gameObject.AddComponent<Renderer>());
        Spawn(EnemyTypes.ExplodingZombie, 1);
        Transform spawned = GameModel.EnemiesList[0];
        // With its renderer disabled the zombie does not burst, even after four seconds.
        spawned.GetComponent<Renderer>().enabled = false;
        Engine.Run(4f);
        Assert.True(spawned != null);

        spawned.GetComponent<Renderer>().enabled = true;
        // Once the zombie is visible it survives 1.9 s but is gone by 3.2 s, and it is removed
        // from both the active count and the enemy list.
        Engine.Run(1.9f);
        Assert.True(spawned != null);
        Engine.Run(1.3f);
        Assert.True(spawned == null);
        Assert.Equal(0, GameModel.ActiveZombieCount + GameModel.GetEnemiesCount());
        float health = GameModel.Health;
        // The blast costs between 7 and 14 health, and the extra second checks that it does not
        // hurt again.
        Assert.InRange(health, 86f, 93f);
        Engine.Run(1f);
        Assert.Equal(health, GameModel.Health);
    }

    [Fact]
    public void RagdollSettlesOntoTheFenceItFellOn()
    {
        GameObject fence = Build("Fence");
        fence.tag = "Fence";
        fence.AddComponent<BoxCollider>();
        GameObject body = Build("Ragdoll");
        // The body stays inactive while its private arrays are set, so none of its Unity callbacks
        // run before the ragdoll is wired.
        body.SetActive(false);
        GameObject limb = Build("Limb", body);
        limb.AddComponent<BoxCollider>();
        EnemyRagdoll ragdoll = body.AddComponent<EnemyRagdoll>();
        Set(ragdoll, "_rigidBodies", new[] { limb.AddComponent<Rigidbody>() });
        Set(ragdoll, "_joints", new[] { limb.AddComponent<CharacterJoint>() });
        Set(ragdoll, "_childFind", new[] { limb.AddComponent<MakeRigidbodyChild>() });
        body.SetActive(true);
        // The limb overlaps the fence's collider at the origin. It is still under the body at 1.4
        // s, and by 1.6 s it is moved onto the fence, with its Rigidbody, CharacterJoint and the
        // EnemyRagdoll removed.
        Engine.Run(1.4f);
        Assert.Equal(body.transform, limb.transform.parent);
        Engine.Run(0.2f);
        Assert.Equal(fence.transform, limb.transform.parent);
        Assert.True(limb.GetComponent<Rigidbody>() == null && limb.GetComponent<CharacterJoint>() == null && body.GetComponent<EnemyRagdoll>() == null);
    }

    [Fact]
    public void SpheresHoverOverGroundAndBossPropsAndRagdollsFollowTheirChances()
    {
        GameObject root = Build("Enemies");
        // The root stays inactive until every ground, sphere, anchor and ragdoll exists, so all of
        // them first run together at Go.
        root.SetActive(false);
        foreach (string tag in new[] { "Untagged", "Fence" })
        {
            GameObject ground = Build(tag, root);
            ground.tag = tag;
            ground.transform.position = new Vector3(tag == "Fence" ? 20 : 0, 0, 0);
            ground.AddComponent<BoxCollider>();
        }
        EnemySphere hovering = Build("Sphere", root).AddComponent<EnemySphere>();
        hovering.transform.position = new Vector3(0, 3, 0);
        EnemySphere overFence = Build("Sphere", root).AddComponent<EnemySphere>();
        overFence.transform.position = new Vector3(20, 3, 0);
        // Ten anchors give the random choice room to both keep and hide some, which the two
        // Contains checks require.
        var anchors = Enumerable.Range(0, 10).Select(i =>
        {
            GameObject boss = Build("Boss", root);
            SailorBossAnchor anchor = Build("Anchor", boss).AddComponent<SailorBossAnchor>();
            Set(anchor, "_csBoss", boss.AddComponent<csBoss>());
            Set(anchor, "_soundToSet", EnemyAttackSoundTypes.MetalClangs);
            return anchor;
        }).ToArray();
        RagdollAddRandomForce push = Build("Ragdoll", root).AddComponent<RagdollAddRandomForce>();
        Rigidbody body = push.gameObject.AddComponent<Rigidbody>();
        Set(push, "_rigidBody", body);
        Go(root);

        // The sphere over untagged ground settles to height 1.2, while the one above the fence
        // keeps its y of 3.
        Assert.Equal(1.2f, hovering.transform.position.y, 3);
        Assert.Equal(3f, overFence.transform.position.y);
        Assert.Contains(anchors, a => !a.gameObject.activeSelf);
        Assert.Contains(anchors, a => a.gameObject.activeSelf);
        // A kept anchor sets its boss's attackSound to MetalClangs, and a hidden anchor leaves the
        // sound at Punch.
        Assert.All(anchors, a => Assert.Equal(a.gameObject.activeSelf ? EnemyAttackSoundTypes.MetalClangs : EnemyAttackSoundTypes.Punch,
            a.transform.parent.GetComponent<csBoss>().attackSound));
        // The random push is horizontal and non-zero, with x and z each at most 700.
        Assert.True(body.velocity.y == 0 && body.velocity.magnitude > 0 && Mathf.Abs(body.velocity.x) <= 700 && Mathf.Abs(body.velocity.z) <= 700);
    }

    [Fact]
    public void KillStreakTextGrowsWithQuickKillsAndRestartsAfterAPause()
    {
        // Wire fills the serialized fields, _animator and _text among them, with new child
        // objects.
        CongratsText congrats = Wire(Build("Congrats").AddComponent<CongratsText>());
        Engine.Frame();
        Animator animator = Get<Animator>(congrats, "_animator");
        TextMeshProUGUI text = Get<TextMeshProUGUI>(congrats, "_text");
        Assert.False(animator.gameObject.activeSelf);
        // Each row holds the texts one streak level may pick from. The pick within a row varies,
        // so the check only tests membership.
        string[][] streakTexts =
        {
            new[] { "Cool!", "Great!", "Nice!", ":)", "Good Kill!", "Nice Kill!", "heh!)" },
            new[] { "Double kill!", "Awesome Kill!", "Great Kill!", "Smash!" },
            new[] { "Triple Kill!", "Yess!!" },
            new[] { "Mega Kill!", "Massacre!", "Super Kill!" }
        };
        // Kills 0.2 s apart raise the level by one each, and the fifth kill stays on the top row.
        foreach (int streak in new[] { 0, 1, 2, 3, 3 })
        {
            GameModel.OnKillEnemyInvoke();
            Assert.Contains(text.text, streakTexts[streak]);
            Engine.Run(0.2f);
        }
        Assert.True(animator.gameObject.activeSelf && animator.GetCurrentAnimatorStateInfo(0).IsName("CongratsText1"));

        // After a 3 s pause the streak restarts, so the next kill uses the first row again.
        Engine.Run(3f);
        GameModel.OnKillEnemyInvoke();
        Assert.Contains(text.text, streakTexts[0]);
    }
}
