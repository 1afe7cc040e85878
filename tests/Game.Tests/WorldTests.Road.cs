/*
 * Shared fixture and road tests for the partial WorldTests class. Prefab registers an inactive
 * template under a resource path and adds Made to it. Every copy the game activates then records
 * itself in Made.All, and Alive and Positions read the surviving copies back in wake-up order. The
 * constructor resets that list and the attack flag. The remaining helpers build boxes, players,
 * segments, items and spawners, and the tests step them with Engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The road and the world; this part: segments, road items and clean-up triggers.
public partial class WorldTests : GameTest
{
    /// <summary>
    /// Only templates carry this marker. A template stays inactive and never runs Awake, so All
    /// holds only copies that became active.
    /// </summary>
    class Made : MonoBehaviour
    {
        public static readonly List<GameObject> All = new List<GameObject>();

        void Awake()
        {
            All.Add(gameObject);
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the static list and the static
    /// attack flag that an earlier test may have left set.
    /// </summary>
    public WorldTests()
    {
        Made.All.Clear();
        GameModel.PlayerAttacking = false;
    }

    /// <summary>
    /// The g != null check uses Unity's destroyed-object equality to drop destroyed copies.
    /// StartsWith still matches clone names that carry a suffix, and the empty default matches
    /// every copy.
    /// </summary>
    static List<GameObject> Alive(string name = "")
    {
        return Made.All.Where(g => g != null && g.name.StartsWith(name)).ToList();
    }

    static void Begin(int zone = 0, int location = 0)
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(zone, location);
        RoadSegmentsRegistry.Init();
        GameModel.StartGame();
    }

    static GameObject Prefab(string path, GameObject go = null)
    {
        // The name is the last path segment, e.g. "Game/WheatCut" gives "WheatCut". A path with no
        // slash gives -1 + 1 = 0 and keeps the whole path.
        go = go ?? Build(path.Substring(path.LastIndexOf('/') + 1));
        go.SetActive(false);
        go.AddComponent<Made>();
        Resources.Register(path, go);
        return go;
    }

    static T Add<T>(string name = "Prop") where T : Component
    {
        return Build(name).AddComponent<T>();
    }

    static GameObject Box(string tag, float x, float z, float size = 1f, bool trigger = false, GameObject parent = null)
    {
        GameObject go = Build(tag, parent);
        go.tag = tag;
        Move(go, x, z);
        go.transform.localScale = Vector3.one * size;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    static GameObject Player(float x)
    {
        GameObject player = Box("Player", x, 5f);
        player.AddComponent<csPlayer>();
        return player;
    }

    static void Move(GameObject go, float x, float z = 5f)
    {
        go.transform.position = new Vector3(x, 0f, z);
    }

    static int Yaw(Transform t)
    {
        Quaternion q = t.rotation;
        // For a rotation about y alone, q = (0, sin(θ/2), 0, cos(θ/2)), so 2·atan2(y, w) recovers
        // θ. It is rounded to whole degrees and folded into 0..359, e.g. -90 gives (-90 % 360 +
        // 360) % 360 = 270.
        return ((int)Math.Round(2 * Math.Atan2(q.y, q.w) * 180 / Math.PI) % 360 + 360) % 360;
    }

    /// <summary>A segment at (0, 1, 3) whose successor marker lies 20 ahead, off its y and z; a prefab when a path is given.</summary>
    static SpawnNextSegment Segment(bool road, string asset = null)
    {
        GameObject root = Build("Segment");
        root.SetActive(false);
        root.transform.position = new Vector3(0f, 1f, 3f);
        GameObject next = Build("Next", root);
        next.transform.localPosition = new Vector3(20f, 5f, 7f);
        var segment = root.AddComponent<SpawnNextSegment>();
        Set(segment, "_nextObjectPosition", next.transform);
        Set(segment, "IsRoad", road);
        // Without a path the root becomes a live segment at once; it carries no Made, so Alive
        // never counts it. With a path it stays inactive and is registered as a template.
        if (asset == null)
        {
            root.SetActive(true);
        }
        else
        {
            Prefab(asset, root);
        }
        return segment;
    }

    static RoadItem Item(GameObject go, RoadItemTypes type, Renderer renderer)
    {
        var item = go.AddComponent<RoadItem>();
        Set(item, "_rigidBody", go.AddComponent<Rigidbody>());
        Set(item, "_renderers", new[] { renderer });
        Set(item, "_roadItemType", type);
        go.GetComponent<Rigidbody>().isKinematic = true;
        return item;
    }

    static MaterialRefrences Refs()
    {
        var refs = Add<MaterialRefrences>();
        refs.MaterialDestroyed = new Material();
        refs.MaterialDestroyedTransparent = new Material();
        return refs;
    }

    static RoadItemSpawner Spawner(float x, float z, GameObject item, GameObject parent = null)
    {
        var spawner = Build("Spawner", parent).AddComponent<RoadItemSpawner>();
        spawner.transform.position = new Vector3(x, 0f, z);
        Set(spawner, "_items", new[] { item });
        return spawner;
    }

    static string[] Positions()
    {
        // Positions are compared as Vector3 text, so the assertions fix the wake-up order as well
        // as the coordinates.
        return Alive().Select(g => g.transform.position.ToString()).ToArray();
    }

    [Fact]
    public void RoadSegmentSpawnsItsSuccessorAtTheMarkerAndGoesOncePassed()
    {
        Begin();
        SpawnNextSegment prefab = Segment(true, "Game/Roads/JapanRoad0");
        GameObject player = Player(0f);
        // This copy is made by the test itself; being a copy of the template, it carries Made and
        // counts in Alive.
        var first = (GameObject)UnityEngine.Object.Instantiate(prefab.gameObject, new Vector3(0f, 1f, 3f), Quaternion.identity);
        Engine.Run(2f);
        Assert.Equal(new[] { "(0.00, 1.00, 3.00)", "(20.00, 1.00, 3.00)" }, Positions());
        Move(player, 15f);
        Engine.Run(1.4f);
        // At x 15 the successor at 20 has spawned its own at 40, so three copies exist.
        Assert.Equal(3, Alive().Count);
        Move(player, 31f);
        Engine.Run(1.4f);
        Assert.True(first == null);
        // At x 31 the player is more than 30 past the first copy, which is gone, and the copy at
        // 40 has spawned one at 60. These match the JapanRoad road distances 10 and 30 below, and
        // the three spawns match SegmentIndex 3.
        Assert.Equal(new[] { "(20.00, 1.00, 3.00)", "(40.00, 1.00, 3.00)", "(60.00, 1.00, 3.00)" }, Positions());
        Assert.Equal(3, GameModel.SegmentIndex);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>A segment at x 0 spawns its successor once the player is within spawn, and goes once he is past destroy.</summary>
    void AssertDistances(RoadTypes road, BackgroundSceneryTypes background, bool isRoad, float spawn, float destroy)
    {
        // Reset here because one test calls this several times.
        Engine.Reset();
        Made.All.Clear();
        GameModel.LocationInfo = new LocationInfo(null, 0, 0, 0, 0, road, background, 0, 0, 0, 1, 2, 1, 1);
        // Every distinct segment name of the road, or the single background, is registered so any
        // successor the segment picks can be built.
        foreach (string name in isRoad ? RoadSegmentsRegistry.RoadSegments[road].Distinct().Select(n => "Game/Roads/" + n) : new[] { "Game/Backgrounds/" + background })
        {
            Prefab(name);
        }
        GameObject player = Player(0f);
        SpawnNextSegment segment = Segment(isRoad);
        // Player positions just outside and inside each distance; e.g. spawn 10 and destroy 30
        // give -10.5, -9.5, 29.5 and 30.5.
        foreach (float x in new[] { -spawn - 0.5f, 0.5f - spawn, destroy - 0.5f, destroy + 0.5f })
        {
            Move(player, x);
            Engine.Run(1.4f, 0.1f);
            // Alive sees only the successor: none until the player is within spawn, one from then
            // on. The segment itself lasts until the player is past destroy.
            Assert.Equal(x < -spawn ? 0 : 1, Alive().Count);
            Assert.Equal(x < destroy, segment != null);
        }
    }

    [Fact]
    public void SegmentDistancesFollowTheRoadAndBackgroundTypes()
    {
        RoadSegmentsRegistry.Init();
        AssertDistances(RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan, true, 10, 30);
        AssertDistances(RoadTypes.ManyCarsNPostBoxes, BackgroundSceneryTypes.City, true, 35, 90);
        AssertDistances(RoadTypes.ForestNOrbs, BackgroundSceneryTypes.MythicalWheatField, true, 10, 60);
        AssertDistances(RoadTypes.MythicalCornFieldRoad, BackgroundSceneryTypes.MythicalCornField, true, 40, 45);
        AssertDistances(RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan, false, 40, 60);
        AssertDistances(RoadTypes.ManyCars, BackgroundSceneryTypes.City, false, 30, 100);
        AssertDistances(RoadTypes.MythicalWheatFieldRoad, BackgroundSceneryTypes.MythicalWheatField, false, 40, 75);
    }

    [Fact]
    public void SpawnersPlaceItemsWithinTheirBoundsAndTurnNearScreenItemsOnlySo()
    {
        Begin();
        Player(0f);
        GameObject hay = Build("Hay");
        hay.SetActive(false);
        hay.AddComponent<RoadItem>().LimitRotationNearScreen = true;
        Resources.Register("Test/Hay", hay);
        Transform min = Build("Min").transform, max = Build("Max").transform;
        min.position = new Vector3(0f, 0f, 3f);
        max.position = new Vector3(0f, 0f, 12f);
        var spawners = new List<RoadItemSpawner>();
        for (int i = 0; i < 30; i++)
        {
            // Spawners with i % 3 == 0 use random x and the Min/Max z bounds, sitting at z -4 or 4
            // by parity. Those with i % 3 == 1 sit at (10i, 8), and those with i % 3 == 2 at x -1,
            // z 8.
            RoadItemSpawner spawner = Spawner(i % 3 == 2 ? -1f : 10f * i, i % 3 != 0 ? 8f : i % 2 == 0 ? -4f : 4f, hay);
            if (i % 3 == 0)
            {
                Set(spawner, "_minZTransform", min);
                Set(spawner, "_maxZTransform", max);
                Set(spawner, "_randomXPosition", true);
            }
            Set(spawner, "_canBeOnPavement", false);
            spawners.Add(spawner);
        }
        Engine.Frame();
        Assert.Equal(3f, GameModel.MinZ);
        Assert.Equal(12f, GameModel.MaxZ);
        for (int i = 0; i < 30; i++)
        {
            RoadItem item = spawners[i].GetComponentInChildren<RoadItem>();
            if (i % 3 == 2)
            {
                // Spawners at x -1 are expected to spawn nothing and keep their name.
                Assert.True(item == null && spawners[i].name == "Spawner");
                continue;
            }
            Vector3 p = item.transform.position;
            float dx = i % 3 == 0 ? 5f : 0f;
            // Bounded spawners give z in 3..12 and x within ±5 of 10i. The others keep x at
            // exactly 10i and z within ±3 of their 8.
            Assert.InRange(p.z, i % 3 == 0 ? 3f : 5f, i % 3 == 0 ? 12f : 11f);
            Assert.InRange(p.x, 10f * i - dx, 10f * i + dx);
            int y = Yaw(item.transform);
            // Yaw must fall in one of the windows [160,190), [333,360) with [0,20), [64,90) or
            // [250,270).
            Assert.True(y >= 160 && y < 190 || y >= 333 || y < 20 || y >= 64 && y < 90 || y >= 250 && y < 270, "yaw " + y);
        }
    }

    [Fact]
    public void SpawnedItemIsSmashedIntoCountedDebrisOnlyByAnAttackingPlayerAndSeenThroughWhileHeIsInside()
    {
        Begin();
        MaterialRefrences refs = Refs();
        Prefab("Game/ExplosionVisualOnly");
        Material normal = new Material(), see = new Material();
        GameObject car = Box("RoadItem", 0f, 0f, 1f, true);
        car.SetActive(false);
        var renderer = car.AddComponent<Renderer>();
        renderer.material = normal;
        RoadItem prefab = Item(car, RoadItemTypes.Car, renderer);
        // A 4-unit trigger zone, a child of the car, becomes the item's TransparentTrigger and
        // swaps the car renderer between the two materials.
        GameObject zone = Box("Untagged", 0f, 0f, 4f, true, car);
        var trigger = zone.AddComponent<TransparentRoadItemTrigger>();
        Set(trigger, "_renderer", renderer);
        trigger.SetMaterials(normal, see);
        prefab.TransparentTrigger = zone.transform;
        Resources.Register("Test/Car", car);
        GameObject player = Player(-10f);
        RoadItemSpawner spawner = Spawner(0f, 5f, car);
        Set(spawner, "_randomZPosition", false);
        Engine.Frame();
        RoadItem item = spawner.GetComponentInChildren<RoadItem>();
        renderer = item.GetComponent<Renderer>();
        trigger = spawner.GetComponentInChildren<TransparentRoadItemTrigger>();
        // After spawning, the trigger is a direct child of the spawner rather than of the item, so
        // it stays unrotated while the item is yawed.
        Assert.Equal(spawner.transform, trigger.transform.parent);
        Assert.True(Yaw(item.transform) != 0 && Yaw(trigger.transform) == 0);

        Move(player, 0f);
        Engine.Run(0.5f);
        Assert.Equal(0, GameModel.DestroyedItemsCount[RoadItemTypes.Car]);
        // Overlap without attacking counts nothing, keeps the RoadItem tag and shows the
        // see-through material.
        Assert.True(trigger.IsTransparent && item.tag == "RoadItem");
        Assert.Equal(see, renderer.material);

        GameModel.PlayerAttacking = true;
        // One attacking frame turns the item into debris. It is counted, retagged, made
        // non-kinematic and given the destroyed see-through material. Its trigger grows to scale
        // 12, and one explosion copy appears.
        Engine.Frame();
        GameObject debris = item.gameObject;
        Assert.Equal(1, GameModel.DestroyedItemsCount[RoadItemTypes.Car]);
        Assert.Equal("Debris", debris.tag);
        Assert.False(debris.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(refs.MaterialDestroyedTransparent, renderer.material);
        Assert.Equal(12f, trigger.transform.localScale.x);
        Assert.Single(Alive("ExplosionVisualOnly"));
        Engine.Run(1f, 0.25f);
        Assert.Equal(1, GameModel.DestroyedItemsCount[RoadItemTypes.Car]);
        // The RoadItem component is gone while its object stays as debris, and the count has not
        // grown though the player stayed inside. The debris object was taken before, since Unity
        // cannot give a destroyed component's gameObject.
        Assert.True(item == null && debris != null);
        Assert.Equal(debris.transform.position.x, trigger.transform.position.x);

        Move(player, -50f);
        Engine.Frame();
        // Once the player leaves, the debris shows MaterialDestroyed.
        Assert.Equal(refs.MaterialDestroyed, renderer.material);
        GameModel.PlayerAttacking = false;
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PowerAttackSmashesOnlyDestructibleItemsAndCountsEachOnce()
    {
        Begin();
        Refs();
        RoadItem tree = Item(Box("RoadItem", 0f, 5f, 1f, true), RoadItemTypes.Trees, Add<Renderer>());
        RoadItem column = Item(Box("RoadItem", 20f, 5f, 1f, true), RoadItemTypes.Column, Add<Renderer>());
        Set(column, "_destructible", false);
        // Two overlapping PowerAttack boxes on the tree check it is counted once; the box on the
        // column checks that _destructible false protects it.
        Box("PowerAttack", 0f, 5f, 3f, true);
        Box("PowerAttack", 0f, 5f, 2f, true);
        Box("PowerAttack", 20f, 5f, 3f, true);
        Engine.Run(0.5f);
        Assert.Equal("Debris", tree.gameObject.tag);
        Assert.Equal("RoadItem", column.tag);
        Assert.Equal(1, GameModel.DestroyedItemsCount[RoadItemTypes.Trees]);
        Assert.Equal(0, GameModel.DestroyedItemsCount[RoadItemTypes.Column]);
    }

    [Fact]
    public void TriggersHideOrSwapTheirRenderersWhileThePlayerIsInside()
    {
        Renderer wall = Add<Renderer>(), roof = Add<Renderer>();
        Material normal = new Material(), see = new Material();
        wall.material = roof.material = normal;
        GameObject zone = Box("Untagged", 0f, 5f, 4f, true);
        // The null slot in _renderers is expected to be tolerated, since the test ends by
        // asserting no exceptions.
        Set(zone.AddComponent<TurnOffRoadItemTriggerMultiple>(), "_renderers", new[] { wall, null });
        var multiple = zone.AddComponent<TransparentRoadItemTriggerMultiple>();
        Set(multiple, "_renderers", new[] { roof });
        multiple.SetMaterials(normal, see);
        GameObject player = Player(-10f);
        foreach (float x in new[] { -10f, 0f, -10f })
        {
            Move(player, x);
            Engine.Frame();
            // Inside at x 0 the wall is off and the roof shows the see-through material; both
            // return once the player leaves.
            Assert.Equal(x < 0f, wall.enabled);
            Assert.Equal(x < 0f ? normal : see, roof.material);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CleanUpTriggersRemoveWhatTheirRulesName()
    {
        var kept = new List<(GameObject, bool)>();
        // Records each watched object with whether it should survive, for the final comparison.
        GameObject Watch(string tag, float x, float z, bool keep, float size = 1f, bool trigger = false)
        {
            GameObject go = Box(tag, x, z, size, trigger);
            kept.Add((go, keep));
            return go;
        }
        Box("RoadItem", 0f, 5f);
        // This fence trigger overlaps the RoadItem box at (0, 5) and goes; its twin at z 50
        // touches nothing and stays.
        Watch("Fence", 0f, 5f, false, 0.5f, true).AddComponent<DestroyThisOnCollision>();
        Watch("Fence", 0f, 50f, true, 0.5f, true).AddComponent<DestroyThisOnCollision>();
        // The 3-unit trigger removes the Fence under it but not the Wall.
        Box("Untagged", 100f, 5f, 3f, true).AddComponent<DestroyOverlappingFence>();
        Watch("Fence", 100f, 5f, false);
        Watch("Wall", 100f, 5f, true);
        // The sweeper, with its own rigidbody, removes the Enemy but keeps Road and Border.
        GameObject sweeper = Box("Untagged", 200f, 5f, 3f, true);
        Set(sweeper.AddComponent<DestroyOtherOnCollision>(), "_rigidbody", sweeper.AddComponent<Rigidbody>());
        Watch("Enemy", 200f, 5f, false);
        Watch("Road", 200f, 5f, true);
        Watch("Border", 200f, 5f, true);
        Box("RoadItem", 300f, 5f);
        // A kinematic crate with RoadItemsCollision, overlapping the RoadItem box at (300, 5), is
        // removed.
        GameObject landed = Watch("Crate", 300f, 5f, false);
        landed.AddComponent<Rigidbody>().isKinematic = true;
        landed.AddComponent<RoadItemsCollision>();
        // Removed at x 0.9 but kept at x 1, so in this scene the cut-off lies between them.
        Watch("Left", 0.9f, 90f, false).AddComponent<DestroyOnStartIfToTheLeft>();
        Watch("Right", 1f, 90f, true).AddComponent<DestroyOnStartIfToTheLeft>();
        Box("Untagged", 400f, 4f, 4f, true).AddComponent<DestroyObjectsNearScreen>();
        Box("Untagged", 500f, 10f, 4f, true).AddComponent<DestroyObjectsNearScreen>();
        Box("Untagged", 600f, 1f, 4f, true).AddComponent<DestroyApocObjectsNearScreen>();
        Box("Untagged", 700f, 5f, 4f, true).AddComponent<DestroyApocObjectsNearScreen>();
        // Against the triggers above, 0.2-unit items go at z 3.5 but stay at 2.5 near z 4, and go
        // at 10.5 but stay at 9.5 near z 10. Near (600, 1) the one at x 600.5 goes and 599.5
        // stays, while near (700, 5) the one at 700.5 stays.
        foreach ((float x, float z, bool keep) in new[] { (400f, 3.5f, false), (400f, 2.5f, true), (500f, 10.5f, false), (500f, 9.5f, true), (600.5f, 1f, false), (599.5f, 1f, true), (700.5f, 5f, true) })
        {
            Watch("RoadItem", x, z, keep, 0.2f);
        }
        Engine.Run(0.1f);
        // Removed objects compare equal to null under Unity's equality, so the survivals must
        // match the flags in order.
        Assert.Equal(kept.Select(k => k.Item2), kept.Select(k => k.Item1 != null));
    }
}
