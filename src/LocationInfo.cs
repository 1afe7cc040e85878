using System.Collections.Generic;

/// <summary>
/// One map location: its objectives, where it lies, the stars that unlock it and how its run is set
/// up. Completed objectives are kept in PlayerPrefs under a key of zone, location and objective index.
/// </summary>
public class LocationInfo
{
    const string OBJECTIVE_COMPLETE = "OBJECTIVE_COMPLETE";
    const string UNDERSCORE = "_";

    public LocationInfo(List<MissionObjective> missionObjectivesList, int zoneIdentifier, int locationIdentifier, int starsToUnlock, int length,
        RoadTypes roadType, BackgroundSceneryTypes backgroundType, int maxZombieCount, float zombieSpawnTimerMin, float zombieSpawnTimerMax,
        int segmentPickupIndexMin, int segmentPickupIndexMax, int goldDensity, int healthDensity)
    {
        MissionObjectivesList = missionObjectivesList;
        ZoneIdentifier = zoneIdentifier;
        LocationIdentifier = locationIdentifier;
        StarsToUnlock = starsToUnlock;
        RoadType = roadType;
        BackgroundType = backgroundType;
        MaxZombieCount = maxZombieCount;
        ZombieSpawnTimerMin = zombieSpawnTimerMin;
        ZombieSpawnTimerMax = zombieSpawnTimerMax;
        SegmentPickupIndexMin = segmentPickupIndexMin;
        SegmentPickupIndexMax = segmentPickupIndexMax;
        GoldDensity = goldDensity;
        HealthDensity = healthDensity;
    }

    public List<MissionObjective> MissionObjectivesList { get; private set; }
    public int ZoneIdentifier { get; private set; }
    public int LocationIdentifier { get; private set; }
    public int StarsToUnlock { get; private set; }
    public RoadTypes RoadType { get; private set; }
    public BackgroundSceneryTypes BackgroundType { get; private set; }
    public int MaxZombieCount { get; private set; }
    public float ZombieSpawnTimerMin { get; private set; }
    public float ZombieSpawnTimerMax { get; private set; }
    public int SegmentPickupIndexMin { get; private set; }
    public int SegmentPickupIndexMax { get; private set; }
    public int GoldDensity { get; private set; }
    public int HealthDensity { get; private set; }

    public MissionObjective CurrentMissionObjective
    {
        get
        {
            return MissionObjectivesList[GameModel.ActiveObjectiveIndex];
        }
    }

    public bool IsObjectiveComplete(int index)
    {
        return PlayerPrefsX.GetBool(OBJECTIVE_COMPLETE + ZoneIdentifier + UNDERSCORE + LocationIdentifier + UNDERSCORE + index, false);
    }

    public void SetObjectiveComplete(int index)
    {
        PlayerPrefsX.SetBool(OBJECTIVE_COMPLETE + ZoneIdentifier + UNDERSCORE + LocationIdentifier + UNDERSCORE + index, true);
    }

    /// <summary>
    /// One star per completed objective.
    /// </summary>
    public int GetStarsCount()
    {
        int stars = 0;
        for (int i = 0; i < MissionObjectivesList.Count; i++)
        {
            if (IsObjectiveComplete(i))
            {
                stars++;
            }
        }
        return stars;
    }

    public void SetNoStars()
    {
        for (int i = 0; i < MissionObjectivesList.Count; i++)
        {
            PlayerPrefsX.SetBool(OBJECTIVE_COMPLETE + ZoneIdentifier + UNDERSCORE + LocationIdentifier + UNDERSCORE + i, false);
        }
    }

    /// <summary>
    /// Open once the stars earned in its own zone reach StarsToUnlock.
    /// </summary>
    public bool IsUnlocked()
    {
        return LocationMissionRegistry.GetStarsCount(ZoneIdentifier) >= StarsToUnlock;
    }
}
