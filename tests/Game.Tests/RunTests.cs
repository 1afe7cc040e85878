/*
 * Shared setup for the RunTests partial class, together with tests of the run's start, player
 * health and armor, blood, the turret area and the player's attacks. Wire fills each null field
 * marked SerializeField by reflection, and Make builds whatever the field's type needs. Scene
 * builds an inactive root holding the game manager, player, sounds and materials. Tests add their
 * own objects, then Go activates the root and runs one frame. Prefab and Enemy register objects as
 * resources under a path, and the query helpers read private fields back by name.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A game run; here its start and the player's health and attacks.</summary>
public partial class RunTests : GameTest
{
    /// <summary>Fills each unset serialized reference with a new child object (arrays with three).</summary>
    static T Wire<T>(T target) where T : MonoBehaviour
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Fields a test set before Wire are kept. Value-type fields never read as null, so
            // only reference fields get filled.
            if (f.IsDefined(typeof(SerializeField)) && f.GetValue(target) == null)
            {
                f.SetValue(target, Make(f.FieldType, f.Name, target.gameObject));
            }
        }
        return target;
    }

    /// <summary>
    /// Arrays get three elements, built the same way and named with suffixes 0 to 2. AudioClip gets
    /// a 0.2 s clip, and any other non-component Unity object is built by its parameterless
    /// constructor. Non-Unity types get null. Components, transforms and GameObjects get a new
    /// child of parent, named after the field.
    /// </summary>
    static object Make(Type type, string name, GameObject parent)
    {
        if (type.IsArray)
        {
            Array items = Array.CreateInstance(type.GetElementType(), 3);
            for (int i = 0; i < 3; i++)
            {
                items.SetValue(Make(type.GetElementType(), name + i, parent), i);
            }
            return items;
        }
        if (type == typeof(AudioClip))
        {
            return new AudioClip(0.2f);
        }
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            return typeof(UnityEngine.Object).IsAssignableFrom(type) ? Activator.CreateInstance(type) : null;
        }
        GameObject go = Build(name, parent);
        if (type == typeof(RectTransform))
        {
            // An object made for a RectTransform field also gets an Image.
            go.AddComponent<Image>();
        }
        // GameObject and Transform fields return the new object or its transform without adding a
        // component.
        if (type == typeof(GameObject) || typeof(Transform).IsAssignableFrom(type))
        {
            return type == typeof(GameObject) ? go : (object)go.transform;
        }
        Component c = go.AddComponent(type);
        // A MonoBehaviour is wired in turn, so its own serialized references are filled too.
        return c is MonoBehaviour mb ? Wire(mb) : c;
    }

    /// <summary>The Game scene's core, inactive: game manager, player, sounds and materials.</summary>
    static GameObject Scene(int zone = 0, int location = 0)
    {
        // Static GameModel values left by earlier tests are reset before anything is built.
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(zone, location);
        GameModel.ActiveObjectiveIndex = 0;
        GameModel.PlayerAttacking = false;
        GameObject root = Build("Game");
        // The root stays inactive, so its components' callbacks wait for Go, after the test has
        // added its own objects.
        root.SetActive(false);
        Wire(root.AddComponent<csGameManager>());
        GameObject player = Build("Player", root);
        player.tag = "Player";
        player.AddComponent<csPlayer>();
        player.AddComponent<csPlayerHealth>();
        player.AddComponent<csPlayerAttack>();
        player.AddComponent<BoxCollider>();
        Wire(Build("Sounds", root).AddComponent<SoundsController>());
        Build("Materials", root).AddComponent<MaterialRefrences>().MaterialDestroyed = new Material();
        return root;
    }

    static void Go(GameObject root)
    {
        root.SetActive(true);
        Engine.Frame();
    }

    static GameObject Prefab(string path, string tag = "Untagged", float size = 1f)
    {
        // The object is named after the last path segment, so Game/Enemies/EnemyRonin gives
        // EnemyRonin, and it is registered under the full path.
        GameObject go = Build(path.Substring(path.LastIndexOf('/') + 1));
        go.tag = tag;
        go.transform.localScale = Vector3.one * size;
        Resources.Register(path, go);
        return go;
    }

    static csMonster Enemy(EnemyTypes type)
    {
        // Enemy prefabs are registered at Game/Enemies/ plus the type name, tagged Monster, with
        // the type set on their csMonster.
        GameObject go = Prefab("Game/Enemies/" + type, "Monster");
        go.AddComponent<BoxCollider>();
        csMonster monster = go.AddComponent<csMonster>();
        monster.EnemyType = type;
        return monster;
    }

    static void Spawn(EnemyTypes type, float x)
    {
        GameModel.GameManager.SpawnEnemy(type, 1, new Vector3(x, 0, 0));
    }

    static GameObject Item(Vector3 position)
    {
        // Builds a hay road item with a kinematic body, a Renderer and a trigger collider. The
        // attack tests expect it to turn into Debris once smashed.
        GameObject go = Build("Hay");
        go.tag = "RoadItem";
        go.transform.position = position;
        go.AddComponent<BoxCollider>().isTrigger = true;
        RoadItem item = go.AddComponent<RoadItem>();
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Set(item, "_rigidBody", body);
        Set(item, "_renderers", new[] { go.AddComponent<Renderer>() });
        Set(item, "_roadItemType", RoadItemTypes.Hay);
        return go;
    }

    static void Equip(CharacterCustomizationTypes type, int index)
    {
        CharacterCustomizationRegistry.SetActiveItemIndex(type, index);
    }

    static bool Playing(SoundsController sounds, string group, int source = 0)
    {
        // Reads the chosen source of a group's _audioSource array, where source 0 is the default.
        return Get<AudioSource[]>(Get<SoundsGroup>(sounds, group), "_audioSource")[source].isPlaying;
    }

    static string Heard(SoundsController sounds, params string[] groups)
    {
        return string.Concat(groups.Select(g => Playing(sounds, g) ? "1" : "0"));
    }

    static bool On(object target, string field)
    {
        object value = Get<object>(target, field);
        // Accepts a GameObject or a Component field and reports that object's own activeSelf, not
        // whether it is active in the hierarchy.
        return (value as GameObject ?? ((Component)value).gameObject).activeSelf;
    }

    [Fact]
    public void RunStartsWithArmorFromItemsFreshCountersAndTicksGameTime()
    {
        Equip(CharacterCustomizationTypes.Arms, 2);
        Equip(CharacterCustomizationTypes.Helmet, 1);
        Equip(CharacterCustomizationTypes.Sword, 3);
        // The values set here are stale values from an earlier run, which starting a run must
        // reset.
        GameModel.Health = 10;
        GameModel.SegmentIndex = 30;
        GameModel.KilledEnemyStickmen = 4;
        GameModel.DestroyedZombieGlobs = 2;
        GameModel.DestroyedHellSpheres = 1;
        GameModel.CollectedGoldInGame = 2;
        GameModel.PowerEnergyFill = 1;
        GameModel.ActiveZombieCount = 3;
        GameModel.GameOver = true;
        GameModel.AddEnemy(Build("OldEnemy").transform);
        Go(Scene(0, 4));

        // Arms 2 and helmet 1 give 60 armor, which starts full. Health returns to 100, and sword 3
        // gives a damage factor of 3.
        Assert.Equal((60, 60f, 100f, 3), (GameModel.ArmorMax, GameModel.Armor, GameModel.Health, GameModel.SwordAddedDamageFactor));
        // The segment pickup index is chosen somewhere from 2 to 6.
        Assert.InRange(GameModel.SegmentPickupIndex, 2, 6);
        Assert.Equal(0f, GameModel.KilledEnemyStickmen + GameModel.DestroyedZombieGlobs + GameModel.DestroyedHellSpheres + GameModel.CollectedGoldInGame + GameModel.PowerEnergyFill + GameModel.ActiveZombieCount + GameModel.GetEnemiesCount());
        Assert.False(GameModel.GameOver);
        Assert.All(GameModel.KilledEnemiesCount.Values, n => Assert.Equal(0, n));
        float time = GameModel.GameTime;
        Engine.Run(2f);
        // GameTime advances by the 2 s the engine runs.
        Assert.Equal(time + 2f, GameModel.GameTime, 3);
    }

    [Fact]
    public void DamageWearsArmorFirstAndHealingSpillsIntoArmor()
    {
        Equip(CharacterCustomizationTypes.Legs, 1);
        Go(Scene());
        csPlayerHealth player = GameModel.PlayerHealth;

        // As asserted, hits of 30 and then 20 leave health at 100 while armor falls to 5 and then
        // 0.
        player.PlayerHealth(30);
        Assert.Equal((100f, 5f), (GameModel.Health, GameModel.Armor));
        player.PlayerHealth(20);
        Assert.Equal((100f, 0f), (GameModel.Health, GameModel.Armor));
        // With no armor left, 25 damage cuts health to 75.
        player.PlayerHealth(25);
        Assert.Equal((75f, 0f), (GameModel.Health, GameModel.Armor));
        // Healing 40 restores 25 health to reach 100 and puts the other 15 into armor. Healing 50
        // then stops armor at 20.
        GameModel.CollectHealth(40);
        Assert.Equal((100f, 15f), (GameModel.Health, GameModel.Armor));
        GameModel.CollectHealth(50);
        Assert.Equal((100f, 20f), (GameModel.Health, GameModel.Armor));
    }

    [Fact]
    public void DamageFlashSpillsBloodAtThePlayer()
    {
        GameObject root = Scene();
        GameObject blood = Prefab("Game/Blood");
        // DestroyAfterTime marks the blood so the test can find its copy.
        blood.AddComponent<DestroyAfterTime>();
        GameObject spot = Build("BloodSpot", root);
        spot.transform.position = new Vector3(3, 1, 0);
        Set(spot.AddComponent<PlayerBlood>(), "_prefabBlood", blood);
        Go(root);
        Assert.Null(UnityEngine.Object.FindObjectOfType<DestroyAfterTime>());

        GameModel.PlayerHealth.PlayerHealth(5);
        // The blood appears at the BloodSpot's position, (3, 1, 0).
        Assert.Equal(new Vector3(3, 1, 0), UnityEngine.Object.FindObjectOfType<DestroyAfterTime>().transform.position);
    }

    [Fact]
    public void TurretDamageAreaBurnsThePlayerAndKillsMonsters()
    {
        GameObject root = Scene();
        GameObject area = Build("TurretDamageArea", root);
        // A unit box scaled by 4 covers the player and a Ronin at x 1.
        area.transform.localScale = Vector3.one * 4;
        area.AddComponent<BoxCollider>().isTrigger = true;
        area.AddComponent<TurretDamageArea>();
        Go(root);
        Enemy(EnemyTypes.EnemyRonin);
        Spawn(EnemyTypes.EnemyRonin, 1);

        Engine.Run(1f);
        // One second in the area costs 10 health and kills and removes the Ronin.
        Assert.Equal(90f, GameModel.Health, 2);
        Assert.Equal(1, GameModel.KilledEnemiesCount[EnemyTypes.EnemyRonin]);
        Assert.Equal(0, GameModel.GetEnemiesCount());
    }

    [Fact]
    public void SwordSwingSmashesTheTouchedRoadItemAndHitsMonstersInReach()
    {
        Equip(CharacterCustomizationTypes.Sword, 1);
        Go(Scene());
        Enemy(EnemyTypes.EnemyRonin);
        Spawn(EnemyTypes.EnemyRonin, -2.5f);
        Spawn(EnemyTypes.EnemyRonin, -4f);
        Transform far = GameModel.EnemiesList[1];
        GameObject item = Item(new Vector3(0.5f, 0, 0));
        Engine.Run(0.5f);
        Assert.Equal("RoadItem", item.tag);

        // The swing reaches the Ronin 2.5 units behind but not the one at 4. The kill registers
        // within the same call.
        GameModel.Player.GetComponent<csPlayerAttack>().RangeAttack();
        Assert.Equal(1, GameModel.KilledEnemiesCount[EnemyTypes.EnemyRonin]);
        Assert.Equal(far, Assert.Single(GameModel.EnemiesList));
        // The touched item at x 0.5 turns into Debris on the next frame, counts as destroyed hay,
        // and its body stops being kinematic.
        Engine.Frame();
        Assert.Equal("Debris", item.tag);
        Assert.Equal(1, GameModel.DestroyedItemsCount[RoadItemTypes.Hay]);
        Assert.False(item.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(0.4f);
        // PlayerAttacking is cleared within 0.4 s of the swing.
        Assert.False(GameModel.PlayerAttacking);
    }

    [Fact]
    public void EnergyAndCyberAttacksFireOnlyOnAFullMeter()
    {
        Go(Scene());
        csPlayerAttack attack = GameModel.Player.GetComponent<csPlayerAttack>();
        // The energy attack prefab is tagged PowerAttack and is a trigger scaled by 6, large
        // enough to reach the item at x 2.
        Prefab("Game/EnergyAttack", "PowerAttack", 6).AddComponent<BoxCollider>().isTrigger = true;
        GameObject item = Item(new Vector3(2, 0, 0));
        GameModel.FillPowerEnergy(0.9f);
        GameModel.FillCyberEnergy(0.9f);
        // At 0.9 both attacks are refused. The meters stay as they were, no explosion sound plays
        // and the item survives.
        attack.EnergyAttack();
        attack.CyberAttack();
        Engine.Frame();
        Assert.Equal((0.9f, 0.9f, "RoadItem"), (GameModel.PowerEnergyFill, GameModel.CyberAttackFill, item.tag));
        Assert.Equal("00", Heard(GameModel.SoundsController, "_explosions", "_electricExplosion"));

        GameModel.FillPowerEnergy(0.5f);
        GameModel.FillCyberEnergy(0.5f);
        // Once both meters are full, each attack drains its meter to 0 and starts its sound at
        // once. The item is smashed on the following frame.
        attack.EnergyAttack();
        attack.CyberAttack();
        Assert.Equal((0f, 0f), (GameModel.PowerEnergyFill, GameModel.CyberAttackFill));
        Assert.Equal("11", Heard(GameModel.SoundsController, "_explosions", "_electricExplosion"));
        Engine.Frame();
        Assert.Equal("Debris", item.tag);
    }
}
