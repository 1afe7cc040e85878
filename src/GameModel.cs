/*
 * Holds the game's global static state and shared events. Long-lived progress such as gold, unlock
 * flags, launch counts and shown objectives is read and written straight through PlayerPrefs or
 * PlayerPrefsX under fixed string keys. Per-run counters, health, armor, energy fills and the
 * enemy, fence and ragdoll lists live in static fields, and StartGame resets them. LocationInfo
 * must be assigned before StartGame, because StartGame picks the first pickup segment from it. UI
 * and gameplay objects subscribe to the static events, and gameplay code raises them through the
 * null-checked Invoke helpers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameModel
{
    /// <summary>
    /// Parameterless callback type shared by most events below. Static events keep a reference to
    /// each subscriber until it unsubscribes with -=.
    /// </summary>
    public delegate void GameAction();

    public static event GameAction OnCollectCoins;
    public static event GameAction OnHealthChanged;
    public static event GameAction OnHealthbarFlash;
    public static event GameAction OnHealthbarFlashDamage;
    public static event GameAction OnGoldFlash;
    public static event GameAction OnReachGameFinish;
    public static event GameAction OnKillEnemy;
    public static event GameAction OnGamePaused;
    public static event GameAction OnStartLoadMap;
    public static event GameAction OnPressMission;

    /// <summary>
    /// Carries the new paused state to every PauseEvent subscriber.
    /// </summary>
    public delegate void GamePauseEvent(bool isPaused);
    public static event GamePauseEvent PauseEvent;

    public static bool IsObjectiveCompleteShown(int zone, int location, int objective)
    {
        // The key is built from the three indices, e.g. zone 1, location 2, objective 3 gives
        // "SHOWN_OBJECTIVE_COMPLETE1_2_3". A missing key reads as false.
        return PlayerPrefsX.GetBool(SHOWN_OBJECTIVE_COMPLETE + zone + UNDERSCORE + location + UNDERSCORE + objective, false);
    }

    public static void SetObjectiveCompleteShown(int zone, int location, int objective)
    {
        PlayerPrefsX.SetBool(SHOWN_OBJECTIVE_COMPLETE + zone + UNDERSCORE + location + UNDERSCORE + objective, true);
    }

    public static bool IsLoggedReachedLevelForFirstTime(int levelIndex)
    {
        // The key is the prefix plus the index, e.g. level 5 gives "REACHED_LEVEL5". Absent means
        // not yet logged.
        return PlayerPrefsX.GetBool(REACHED_LEVEL + levelIndex, false);
    }

    public static void LogReachedLevelForFirstTime(int levelIndex)
    {
        PlayerPrefsX.SetBool(REACHED_LEVEL + levelIndex, true);
    }

    /// <summary>
    /// Backing fields for Health and Armor. CausePlayerDamage, CollectHealth and StartGame write
    /// them directly and skip the property clamps.
    /// </summary>
    private static float _health = 100f;
    private static float _armor = 0;
    public static int MinFrameRateForRagdoll = 30;

    /// <summary>
    /// PlayerPrefs keys. Changing any string value orphans data already saved under the old key.
    /// </summary>
    const string GOLD = "GOLD";
    const string PHONES = "PHONES";

    const string FIRST_LAUNCH = "FIRST_LAUNCH";
    const string LAST_PLAYED_ZONE = "LAST_PLAYED_ZONE";
    /// <summary>
    /// The stored key is this exact string, so its value cannot be aligned with the constant's name
    /// without losing saved launch counts.
    /// </summary>
    const string APP_LAUNCH_COUNT = "APP_LAUNCH_COUNTZONE";
    const string REACHED_LEVEL = "REACHED_LEVEL";
    const string NEW_UI = "NEW_UI";
    const string UI_EXPERIMENT = "UI_EXPERIMENT";
    const string SHOWN_OBJECTIVE_COMPLETE = "SHOWN_OBJECTIVE_COMPLETE";
    const string UNDERSCORE = "_";

    const string FIRST_MISSION_PRESSED = "FIRST_MISSION_PRESSED";
    const string SHOP_TUTORIAL_FINISHED = "SHOP_TUTORIAL_FINISHED";
    const string ENERGY_ATTACK = "ENERGY_ATTACK";
    const string CYBER_ATTACK = "CYBER_ATTACK";

    public static float EnemyKillHeight = 1.5f;

    public const int ZonesMaxIndex = 3;

    public const bool IsAmazon = false;

    public static Transform CameraPivot;
    public static Transform PlayerTransform;
    public static csPlayer Player;
    public static csPlayerHealth PlayerHealth;
    public static csGameManager GameManager;
    public static EnemySpawner EnemySpawner;
    public static List<Transform> FencesList;
    public static List<Transform> EnemiesList;
    public static List<Transform> RagdollsList;
    public static GameUI GameUI;

    public static int SegmentIndex;
    public static int SegmentPickupIndex;

    public static int MissionIndex;

    /// <summary>
    /// Caps writes at 100 but sets no lower bound. Setting 130 stores 100, and a negative value is
    /// kept as is.
    /// </summary>
    public static float Health
    {
        get
        {
            return _health;
        }
        set
        {
            _health = value;
            if (_health > 100)
            {
                _health = 100;
            }
        }
    }

    /// <summary>
    /// Caps writes at ArmorMax. ArmorMax is 0 until StartGame runs, so any positive value written
    /// before then becomes 0.
    /// </summary>
    public static float Armor
    {
        get
        {
            return _armor;
        }
        set
        {
            _armor = value;
            if (_armor > ArmorMax)
            {
                _armor = ArmorMax;
            }
        }
    }

    /// <summary>
    /// Recomputed in StartGame from the armor stat. GameUI reads it in Start to size the armor
    /// frame.
    /// </summary>
    public static int ArmorMax = 0;


    public static LocationInfo LocationInfo;
    public static int LastPlayedZone
    {
        get
        {
            // Returns 0 when nothing has been saved yet.
            return PlayerPrefs.GetInt(LAST_PLAYED_ZONE, 0);
        }
        set
        {
            PlayerPrefs.SetInt(LAST_PLAYED_ZONE, value);
        }
    }

    public static int AppLaunchCount
    {
        get
        {
            return PlayerPrefs.GetInt(APP_LAUNCH_COUNT, 0);
        }
        set
        {
            PlayerPrefs.SetInt(APP_LAUNCH_COUNT, value);
        }
    }

    public static float Gold
    {
        get
        {
            // Reads the persisted balance each time, with 0 as the default. There is no in-memory
            // cache.
            return PlayerPrefs.GetFloat(GOLD, 0f); 
        }
        set
        {
            PlayerPrefs.SetFloat(GOLD, value);
        }        
    }

    public static float Phones
    {
        get
        {
            return PlayerPrefs.GetFloat(PHONES, 0f);
        }
        set
        {
            PlayerPrefs.SetFloat(PHONES, value);
        }
    }

    public static bool ShopTutorialFinished
    {
        get
        {
            return PlayerPrefsX.GetBool(SHOP_TUTORIAL_FINISHED, false);
        }
        set
        {
            PlayerPrefsX.SetBool(SHOP_TUTORIAL_FINISHED, value);
        }
    }

    public static bool FirstMissionPressed
    {
        get
        {
            return PlayerPrefsX.GetBool(FIRST_MISSION_PRESSED, false);
        }
        set
        {
            PlayerPrefsX.SetBool(FIRST_MISSION_PRESSED, value);
        }
    }

    public static bool HasEnergyAttack
    {
        get
        {
            return PlayerPrefsX.GetBool(ENERGY_ATTACK, false);
        }
        set
        {
            PlayerPrefsX.SetBool(ENERGY_ATTACK, value);
        }
    }

    public static bool HasCyberAttack
    {
        get
        {
            return PlayerPrefsX.GetBool(CYBER_ATTACK, false);
        }
        set
        {
            PlayerPrefsX.SetBool(CYBER_ATTACK, value);
        }
    }

    public static bool UIExperiment
    {
        get
        {
            return PlayerPrefsX.GetBool(UI_EXPERIMENT, false);
        }
        set
        {
             PlayerPrefsX.SetBool(UI_EXPERIMENT, value);
        }
    }

    public static bool NewUI
    {
        get
        {
             return PlayerPrefsX.GetBool(NEW_UI, false);
        }
        set
        {
             PlayerPrefsX.SetBool(NEW_UI, value);
        }
    }  

    public static bool FirstLaunch
    {
        get
        {
            // Unlike the other flags, this one defaults to true when the key is absent, so a fresh
            // install counts as a first launch.
            return PlayerPrefsX.GetBool(FIRST_LAUNCH, true);
        }
        set
        {
            PlayerPrefsX.SetBool(FIRST_LAUNCH, value);
        }
    }

    public static void OnPressMissionInvoke()
    {
        // Each Invoke helper checks for null first, because raising an event with no subscribers
        // would throw NullReferenceException.
        if (OnPressMission != null)
        {
            OnPressMission();
        }
    }

    public static void OnGamePauseEventInvoke(bool isPaused)
    {
        // Passes the paused flag through to every subscriber.
        if (PauseEvent != null)
        {
            PauseEvent(isPaused);
        }
    }

    public static void OnReachGameFinishInvoke()
    {
        if (OnReachGameFinish != null)
        {
            OnReachGameFinish();
        }
    }

    public static void OnGoldFlashInvoke()
    {
        if (OnGoldFlash != null)
        {
            OnGoldFlash();
        }
    }

    public static void OnStartLoadMapInvoke()
    {
        if (OnStartLoadMap != null)
        {
            OnStartLoadMap();
        }
    }

    public static void OnCollectCoinsInvoke()
    {
        if (OnCollectCoins != null)
        {
            OnCollectCoins();
        }
    }

    public static void OnHealthChangedInvoke()
    {
        if (OnHealthChanged != null)
        {
            OnHealthChanged();
        }
    }

    public static void OnHealthbarFlashInvoke()
    {
        if (OnHealthbarFlash != null)
        {
            OnHealthbarFlash();
        }
    }

    public static void OnHealthbarFlashDamageInvoke()
    {
        if (OnHealthbarFlashDamage != null)
        {
            OnHealthbarFlashDamage();
        }
    }

    public static void OnKillEnemyInvoke()
    {
        if (OnKillEnemy != null)
        {
            OnKillEnemy();
        }
    }

    //LEVEL STUFF HERE

    public static void StartGame()
    {        
        // Resets the Z bounds to fixed values at the start of each run.
        MinZ = 2;
        MaxZ = 13;

        ArmorMax = CharacterCustomizationRegistry.GetArmorStat() * 20;

        // Uses the active sword item index directly as the factor.
        SwordAddedDamageFactor = CharacterCustomizationRegistry.GetActiveItemIndex(CharacterCustomizationTypes.Sword);

        // Writes the field directly, so armor starts equal to ArmorMax without passing through the
        // setter.
        _armor = ArmorMax;
        // Fresh lists drop any transforms from a previous run. RagdollsList is not reset here.
        EnemiesList = new List<Transform>();
        FencesList = new List<Transform>();
        // SegmentIndex must be 0 before the next call, because the pickup index is computed as an
        // offset from it.
        SegmentIndex = 0;        
        NextSegmentPickupIndex();
        // Goes through the setter, which caps at 100.
        Health = 100;
        KilledEnemyStickmen = 0;
        KilledSpikyZombies = 0;        
        KilledBossZombies = 0;
        KilledExplodingZombies = 0;
        KilledWhiteZombies = 0;
        FixedTurrets = 0;
        CollectedGoldInGame = 0;
        GameTime = 0;
        SavedKittens = 0;
        CanSpawnTurrets = false;
        ActiveZombieCount = 0;
        DestroyedFences = 0;
        CreatedFenceDestroyInfos = 0;
        CollectedSupplyCrates = 0;
        KilledDemonZombies = 0;
        KilledHellZombies = 0;
        KilledAlienZombies = 0;
        DestroyedAlienSpheres = 0;
        DestroyedZombieGlobs = 0;
        DestroyedHellSpheres = 0;
        Paused = false;
        GameOver = false;
        KilledAlienBossZombies = 0;
        KilledHellBossZombies = 0;
        KilledDemonBossZombies = 0;
        DestroyedAlienTurrets = 0;
        FinishCreated = false;
        DestroyedCars = 0;
        DestroyedTrees = 0;
        DestroyedDumpsters = 0;
        KilledYellowStickmen = 0;
        KilledBossWhite = 0;
        KilledBossRed = 0;
        KilledBossBlue = 0;
        KilledBossSailor = 0;
        KilledSailorStickmen = 0;
        DestroyedPostBoxes = 0;
        KilledBlueStickmen = 0;
        CollectedOrbs = 0;
        PowerEnergyFill = 0;
        CyberAttackFill = 0;

        // Pre-fills a zero for every enum value so that IncreaseEnemyKillCount can use ++ on the
        // indexer without a missing-key exception.
        KilledEnemiesCount = new Dictionary<EnemyTypes, int>();
        foreach (EnemyTypes enemyType in System.Enum.GetValues(typeof(EnemyTypes)))
        {
            KilledEnemiesCount.Add(enemyType, 0);
        }

        // Same zero pre-fill for every road item type, which the IncreaseDestroyedItemCount
        // overloads depend on.
        DestroyedItemsCount = new Dictionary<RoadItemTypes, int>();
        foreach (RoadItemTypes roadItemType in System.Enum.GetValues(typeof(RoadItemTypes)))
        {
            DestroyedItemsCount.Add(roadItemType, 0);
        }
    }

    /// <summary>
    /// Adds the amount, then clamps to 0..1. For example, 0.8 plus 0.3 gives 1. A negative amount
    /// drains the fill but never below 0.
    /// </summary>
    public static void FillCyberEnergy(float amount)
    {
        CyberAttackFill += amount;

        CyberAttackFill = Mathf.Clamp(CyberAttackFill, 0, 1);
    }

    /// <summary>
    /// Same add-then-clamp as FillCyberEnergy. GameUI shows this value as the fill amount of the
    /// energy bar.
    /// </summary>
    public static void FillPowerEnergy(float amount)
    {
        PowerEnergyFill += amount;

        PowerEnergyFill = Mathf.Clamp(PowerEnergyFill, 0, 1);
    }

    public static int DestroyedPostBoxes;

    public static int KilledBossWhite;
    public static int KilledBossRed;
    public static int KilledBossBlue;
    public static int KilledBossSailor;

    public static int KilledEnemyStickmen;
    public static int KilledYellowStickmen;
    public static int KilledSailorStickmen;
    public static int KilledBlueStickmen;
    
    public static int KilledWhiteZombies;
    public static int KilledBossZombies;
    public static int KilledSpikyZombies;
    public static int KilledExplodingZombies;
    public static int KilledDemonZombies;
    public static int KilledHellZombies;
    public static int KilledAlienZombies;
    public static int KilledDemonBossZombies;
    public static int KilledHellBossZombies;
    public static int KilledAlienBossZombies;


    public static int DestroyedAlienTurrets;
    public static int DestroyedZombieGlobs;
    public static int DestroyedHellSpheres;
    public static int DestroyedAlienSpheres;
    public static int DestroyedCars;
    public static int DestroyedTrees;
    public static int FixedTurrets;
    public static int SavedKittens;
    public static int CollectedSupplyCrates;
    public static Transform GameFinish;
    public static int ActiveObjectiveIndex;

    public static float CollectedGoldInGame;
    public static float CollectedOrbs;
    public static float GameTime;
    public static bool CanSpawnTurrets;

    public static int ActiveZombieCount;
    public static int DestroyedFences;
    public static int DestroyedDumpsters;
    public static int CreatedFenceDestroyInfos;
    public static float NeededGold;
    public static float Framerate;
    public static int SwordAddedDamageFactor = 0;
    public static bool Paused = false;
    public static bool GameOver = false;


    public static bool FinishCreated = false;

    public static SoundsController SoundsController;

    public static bool LoggedAppLaunch = false;

    public static bool PlayerAttacking = false;

    public static Dictionary<EnemyTypes, int> KilledEnemiesCount;
    public static Dictionary<RoadItemTypes, int> DestroyedItemsCount;

    public static float MinZ;
    public static float MaxZ;

    public static float PowerEnergyFill;
    public static float CyberAttackFill;

    public static void IncreaseEnemyKillCount(EnemyTypes enemyType)
    {
        // Requires StartGame to have run first, because the dictionary is created and filled
        // there.
        KilledEnemiesCount[enemyType]++;
    }

    public static void IncreaseDestroyedItemCount(RoadItemTypes roadItemType)
    {
        DestroyedItemsCount[roadItemType]++;
    }

    public static void IncreaseDestroyedItemCount(RoadItemTypes roadItemType, int count)
    {
        // Adds an arbitrary count. A negative count lowers the tally.
        DestroyedItemsCount[roadItemType] += count;
    }

    public static void NextSegmentPickupIndex()
    {
        // Schedules the next pickup segment at a random offset from the current one. For example,
        // SegmentIndex 4 with a rolled offset of 3 gives 7. LocationInfo must be non-null.
        SegmentPickupIndex = SegmentIndex + Random.Range(LocationInfo.SegmentPickupIndexMin, LocationInfo.SegmentPickupIndexMax);       
    }

    public static void AddEnemy(Transform enemyTransform)
    {
        // The list is created lazily, so this works even before StartGame. Duplicate transforms
        // are not rejected.
        if (EnemiesList == null)
        {
            EnemiesList = new List<Transform>();
        }

        EnemiesList.Add(enemyTransform);
    }

    public static void RemoveEnemy(Transform enemyTransform)
    {
        if (EnemiesList == null)
        {
            EnemiesList = new List<Transform>();
        }

        // List.Remove deletes only the first matching entry, so a transform added twice needs two
        // removals.
        if (EnemiesList.Contains(enemyTransform))
        {
            EnemiesList.Remove(enemyTransform);
        }
    }

    public static int GetEnemiesCount()
    {
        if (EnemiesList == null)
        {
            EnemiesList = new List<Transform>();
        }

        return EnemiesList.Count;
    }

    public static void AddRagdoll(Transform ragdollTransform)
    {
        if (RagdollsList == null)
        {
            RagdollsList = new List<Transform>();
        }

        RagdollsList.Add(ragdollTransform);
    }

    public static void RemoveRagdoll(Transform ragdollTransform)
    {
        if (RagdollsList == null)
        {
            RagdollsList = new List<Transform>();
        }

        if (RagdollsList.Contains(ragdollTransform))
        {
            RagdollsList.Remove(ragdollTransform);
        }
    }

    /// <summary>
    /// Removes and destroys the oldest ragdoll, the first one added. There is no empty check, so
    /// callers should first confirm that GetRagdollCount is greater than 0.
    /// </summary>
    public static void RemoveRagdoll()
    {
        var ragdoll = RagdollsList[0];

        RagdollsList.Remove(ragdoll);
        GameObject.Destroy(ragdoll.gameObject);
    }

    public static int GetRagdollCount()
    {
        if (RagdollsList == null)
        {
            RagdollsList = new List<Transform>();
        }

        return RagdollsList.Count;
    }

    /// <summary>
    /// While any armor remains, it takes half the damage and health is untouched. For example,
    /// armor 10 and damage 30 gives 10 minus 15, clamped to 0, and the leftover is not passed on to
    /// health. Only at zero armor does health take the full amount, and it can drop below 0. No
    /// event is raised here.
    /// </summary>
    public static void CausePlayerDamage(float amount)
    {
        if (_armor > 0)
        {
            _armor -= amount * 0.5f;
            if (_armor < 0)
            {
                _armor = 0;
            }
        }
        else
        {
            _health -= amount;
        }
    }

    public static void CollectHealth(float amount)
    {
        // Health above 100 becomes armor. For example, health 90 plus 25 gives 115, so armor gains
        // 15 (capped at ArmorMax by the setter) and health is set to 100.
        _health += amount;

        if (_health > 100f)
        {
            Armor += _health - 100f;
            _health = 100f;
        }
    }

    public static void AddFence(Transform fenceTransform)
    {
        // Lazily creates the list, like AddEnemy. StartGame replaces it with an empty list for
        // each run.
        if (FencesList == null)
        {
            FencesList = new List<Transform>();
        }

        FencesList.Add(fenceTransform);
    }

    public static void RemoveFence(Transform fenceTransform)
    {
        if (FencesList == null)
        {
            FencesList = new List<Transform>();
        }

        // Removes only the first occurrence, and only if present.
        if (FencesList.Contains(fenceTransform))
        {
            FencesList.Remove(fenceTransform);
        }
    }
}
