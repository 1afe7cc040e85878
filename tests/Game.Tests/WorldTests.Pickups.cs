/*
 * Builds pickup segments and turrets from plain objects, seeds GameModel through Begin and counts
 * what spawns with Alive. Tests set SegmentIndex to SegmentPickupIndex before a segment that
 * should spawn. A segment that spawns moves SegmentPickupIndex on by one, and a later segment with
 * the old SegmentIndex gets nothing. What spawns depends on zone, health and whether turrets are
 * allowed, so counts and positions are checked as ranges.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Pickups on segments, gold pickups and turrets.
public partial class WorldTests
{
    /// <summary>
    /// Starts the given zone and location with the given health and registers the five Game prefabs
    /// that segments and turrets spawn.
    /// </summary>
    static void Begin(int zone, int location, float health)
    {
        Begin(zone, location);
        GameModel.Health = health;
        foreach (string name in new[] { "GoldCoins", "Orbs", "Health", "Turret", "Crate" })
        {
            Prefab("Game/" + name);
        }
    }

    /// <summary>A segment at x with two pickup points 10 apart and its far bound at z 13, started in one frame.</summary>
    static SegmentPickups Pickups(float x, float chance = 1f, string extra = "", int maxExtra = 0)
    {
        GameObject root = Build("Segment");
        // The root stays inactive until every field is set, and one frame then lets the segment
        // place its pickups.
        root.SetActive(false);
        Move(root, x, 0f);
        Transform a = Build("PointA", root).transform, b = Build("PointB", root).transform, max = Build("MaxZ", root).transform;
        b.localPosition = new Vector3(10f, 0f, 0f);
        max.localPosition = new Vector3(0f, 0f, 13f);
        var pickups = root.AddComponent<SegmentPickups>();
        Set(pickups, "_pickupPositions", new[] { a, b });
        Set(pickups, "_maxZTransform", max);
        Set(pickups, "_chanceOfPickup", chance);
        Set(pickups, "_additionalPickup", extra);
        Set(pickups, "_maxAdditional", maxExtra);
        root.SetActive(true);
        Engine.Frame();
        return pickups;
    }

    [Fact]
    public void SegmentGivesGoldAboveSixtyHealthAndHealthBelow()
    {
        Begin(3, 6, 100f);
        // Setting SegmentIndex to the current pickup index lets this segment spawn, and at 100
        // health it spawns gold only.
        GameModel.SegmentIndex = GameModel.SegmentPickupIndex;
        SegmentPickups segment = Pickups(50f);
        List<GameObject> gold = Alive("GoldCoins");
        Assert.InRange(gold.Count, 1, 5);
        foreach (GameObject coin in gold)
        {
            Vector3 p = coin.transform.position;
            // Coins lie between z 1.8 and 7, are raised to 0.557 below z 4.9, and hang two levels
            // below the segment.
            Assert.InRange(p.z, 1.8f, 7f);
            Assert.Equal(p.z < 4.9f ? 0.557f : 0f, p.y);
            Assert.Equal(segment.transform, coin.transform.parent.parent);
        }
        Assert.Empty(Alive("Health"));
        Assert.Equal(GameModel.SegmentIndex + 1, GameModel.SegmentPickupIndex);

        // At 50 health the next segment spawns one to three health pickups within 15 of its x of
        // 50 and up to its z bound of 13, and no new gold.
        GameModel.Health = 50f;
        GameModel.SegmentIndex = GameModel.SegmentPickupIndex;
        segment = Pickups(50f);
        List<GameObject> health = Alive("Health");
        Assert.InRange(health.Count, 1, 3);
        foreach (GameObject h in health)
        {
            Assert.Equal(segment.transform, h.transform.parent);
            Assert.InRange(h.transform.position.z, 0.75f, 13f);
            Assert.InRange(h.transform.position.x, 35f, 65f);
        }
        Assert.Equal(gold.Count, Alive("GoldCoins").Count);
    }

    [Fact]
    public void NoPickupsWhereTheRulesLeaveThemOut()
    {
        Begin(3, 6, 50f);
        GameModel.SegmentIndex = GameModel.SegmentPickupIndex;
        int next = GameModel.SegmentPickupIndex;
        // With a chance of zero the component compares equal to null under Unity's ==, yet the
        // pickup index stays and MaxZ still becomes the segment's bound of 13.
        Assert.True(Pickups(50f, 0f) == null);
        Assert.Equal(next, GameModel.SegmentPickupIndex);
        Assert.Equal(13f, GameModel.MaxZ);
        // A segment at x -5 does not move the index on and one at 30 does; a following one at 50
        // then finds the index past SegmentIndex, and no object from any of them is alive.
        Pickups(-5f);
        Assert.Equal(next, GameModel.SegmentPickupIndex);
        Pickups(30f);
        Assert.Equal(next + 1, GameModel.SegmentPickupIndex);
        Pickups(50f);
        Assert.Equal(next + 1, GameModel.SegmentPickupIndex);
        Assert.Empty(Alive());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TurretsComeOnlyWhenAllowed()
    {
        Begin(0, 0, 100f);
        // Turrets are allowed for the first 20 segments only; 5 to 15 turrets appear by then, and
        // the last ten segments add none.
        GameModel.CanSpawnTurrets = true;
        for (int i = 0; i < 30; i++)
        {
            GameModel.SegmentIndex = GameModel.SegmentPickupIndex;
            Pickups(50f);
            if (i == 19)
            {
                GameModel.CanSpawnTurrets = false;
                Assert.InRange(Alive("Turret").Count, 5, 15);
            }
        }
        List<GameObject> turrets = Alive("Turret");
        Assert.InRange(turrets.Count, 5, 15);
        Assert.All(turrets, t => Assert.InRange(t.transform.position.z, 4.5f, 13f));
        // Turrets and gold objects together must number 30, one per segment, so 10 turrets leave
        // 20 gold objects.
        Assert.Equal(30 - turrets.Count, Alive("GoldCoins").Count);
    }

    [Fact]
    public void SecondZoneMixesOrbsWithGoldAndExtrasGoToTheFirstPoint()
    {
        Begin(1, 0, 100f);
        for (int i = 0; i < 20; i++)
        {
            GameModel.SegmentIndex = GameModel.SegmentPickupIndex;
            // Each segment may also spawn Crate pickups, and the check allows up to 3 per segment,
            // 60 over 20 segments, all under PointA.
            Pickups(50f, 1f, "Crate", 4);
        }
        int orbs = Alive("Orbs").Count, gold = Alive("GoldCoins").Count;
        Assert.True(orbs > gold && gold > 0, orbs + " orbs, " + gold + " gold");
        List<GameObject> crates = Alive("Crate");
        Assert.InRange(crates.Count, 1, 20 * 3);
        Assert.All(crates, c => Assert.Equal("PointA", c.transform.parent.name));
    }

    [Fact]
    public void OrbsGetAScaledVisualAndKnockedOrLiftedPickupsGo()
    {
        // The orb visual is registered at half scale, and the small-orb pickup's instance must end
        // up as its child with a local scale of 0.7.
        GameObject visual = Prefab("Test/OrbVisual");
        visual.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        var pickups = new List<GoldPickup>();
        foreach (float y in new[] { 0f, 0f, 0f, 2.5f })
        {
            GoldPickup pickup = Add<GoldPickup>();
            pickup.transform.position = new Vector3(0f, y, 0f);
            Set(pickup, "_prefabs", new[] { visual });
            Set(pickup, "_rigidbody", pickup.gameObject.AddComponent<Rigidbody>());
            pickups.Add(pickup);
        }
        pickups[0].GoldPickupType = GoldPickupType.SmallOrbs;
        // The third pickup moves downward and the fourth starts at height 2.5; after two seconds
        // both are gone, the first two remain, and only the small-orb one has made a visual.
        pickups[2].GetComponent<Rigidbody>().velocity = new Vector3(0f, -1f, 0f);
        // Twenty random positions must take whole z values from -7 to 6, with more than five
        // distinct values among them.
        var shifted = Enumerable.Range(0, 20).Select(i => Add<PickupRandomPosition>().transform).ToList();
        Engine.Run(2f);
        Assert.Single(Made.All);
        Assert.Equal(pickups[0].transform, Made.All[0].transform.parent);
        Assert.Equal(0.7f, Made.All[0].transform.localScale.x, 4);
        Assert.Equal(new[] { true, true, false, false }, pickups.Select(p => p != null));
        Assert.All(shifted, s => Assert.True(s.position.z >= -7 && s.position.z <= 6 && s.position.z % 1 == 0));
        Assert.True(shifted.Select(s => s.position.z).Distinct().Count() > 5);
    }

    /// <summary>A broken turret at x (3 wide) with its damage area (12 wide), repair bar, arrow and sound.</summary>
    static Turret Turret(float x)
    {
        GameObject root = Build("Turret");
        root.SetActive(false);
        Move(root, x);
        root.transform.localScale = new Vector3(3f, 3f, 3f);
        root.AddComponent<BoxCollider>().isTrigger = true;
        var turret = root.AddComponent<Turret>();
        Set(turret, "_rotate", root.AddComponent<Rotate>());
        Set(turret, "_animator", root.AddComponent<Animator>());
        Set(turret, "_repairAudio", root.AddComponent<AudioSource>());
        GameObject area = Box("Untagged", x, 5f, 4f, true, root);
        area.AddComponent<TurretDamageArea>();
        Set(turret, "_damageTrigger", area);
        foreach (string part in new[] { "_muzzleFlash", "_repairUI", "_arrow" })
        {
            Set(turret, part, Build(part, root));
        }
        Set(turret, "_fillTransform", Build("Fill", root).transform);
        root.SetActive(true);
        return turret;
    }

    [Fact]
    public void TurretIsRepairedAfterAboutFiveSecondsInsideCountedOnceThenFires()
    {
        Begin();
        // The player starts 20 away from the turret at x 0, while the white zombie stands at x 4,
        // inside the 12-wide damage area.
        GameObject player = Box("Player", -20f, 5f);
        player.AddComponent<csPlayerHealth>();
        GameObject monster = Box("Monster", 4f, 5f);
        monster.AddComponent<csMonster>().EnemyType = EnemyTypes.WhiteZombie;
        Turret turret = Turret(0f);
        var animator = turret.GetComponent<Animator>();
        var audio = turret.GetComponent<AudioSource>();
        GameObject ui = Get<GameObject>(turret, "_repairUI"), arrow = Get<GameObject>(turret, "_arrow"), area = Get<GameObject>(turret, "_damageTrigger");
        Engine.Frame();
        // At start the turret is broken: no rotation, no damage area and no repair UI, only the
        // arrow.
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("broken"));
        Assert.False(turret.GetComponent<Rotate>().enabled || area.activeSelf || ui.activeSelf);
        Assert.True(arrow.activeSelf);

        // One second inside shows the repair UI, hides the arrow and sets the repair sound to
        // about 0.8; a second outside fades it to zero.
        Move(player, 0f);
        Engine.Run(1f);
        Assert.True(ui.activeSelf && !arrow.activeSelf);
        Assert.InRange(audio.volume, 0.8f, 0.85f);
        Move(player, -20f);
        Engine.Run(1f);
        Assert.True(audio.volume <= 0f);
        // Counting the first second inside, 4.8 seconds is not yet enough and 5.2 seconds is: the
        // turret then plays gun1, rotates, enables its damage area and muzzle flash, and hides the
        // UI.
        Move(player, 0f);
        Engine.Run(3.8f);
        Assert.Equal(0, GameModel.FixedTurrets);
        Assert.True(monster != null);
        Engine.Run(0.4f);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("gun1"));
        Assert.True(turret.GetComponent<Rotate>().enabled && area.activeSelf && Get<GameObject>(turret, "_muzzleFlash").activeSelf);
        Assert.False(ui.activeSelf);
        Assert.Equal(1, GameModel.FixedTurrets);

        float health = GameModel.Health;
        // In the next second FixedTurrets stays 1, GameModel.Health drops by 9.5 to 10.01, and the
        // zombie is killed and counted.
        Engine.Run(1f);
        Assert.Equal(1, GameModel.FixedTurrets);
        Assert.InRange(GameModel.Health, health - 10.01f, health - 9.5f);
        Assert.True(monster == null);
        Assert.Equal(1, GameModel.KilledEnemiesCount[EnemyTypes.WhiteZombie]);

        // A turret built after one has been repaired starts with its arrow hidden.
        Turret second = Turret(100f);
        Engine.Frame();
        Assert.False(Get<GameObject>(second, "_arrow").activeSelf);
        Assert.Empty(Engine.Exceptions);
    }
}
