/*
 * Maps each road type to the prefab names of its possible segments and picks one at random for the
 * current location. Init must run before GetNextRoadSegmentName, which reads the static dictionary
 * and builds a path under Game/Roads/.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadSegmentsRegistry
{
    /// <summary>
    /// Null until Init runs.
    /// </summary>
    public static Dictionary<RoadTypes, string[]> RoadSegments;

    /// <summary>
    /// Calling Init again replaces the whole dictionary.
    /// </summary>
    public static void Init()
    {
        RoadSegments = new Dictionary<RoadTypes, string[]>();

        RoadSegments.Add(RoadTypes.Empty, new string[] { "RoadEmpty0"});

        RoadSegments.Add(RoadTypes.Normal, new string[] { "Road0", "Road0_1", "Road1", "Road2", "Road3", "Road4", "Road5", "Road6", "Road7" });

        RoadSegments.Add(RoadTypes.ManyCars, new string[] { "Road0", "ManyCars1" });

        RoadSegments.Add(RoadTypes.ManyCarsNDumpsters, new string[] { "Road0", "ManyCarsNDumpsters" });

        // Picks are uniform over entries, so ManyCars1, listed twice, gets half the picks and
        // RoadBarricade a quarter.
        RoadSegments.Add(RoadTypes.ManyCarsNBarricades, new string[] { "Road0", "ManyCars1", "RoadBarricade", "ManyCars1" });

        RoadSegments.Add(RoadTypes.SpaceManyCars, new string[] { "SpaceRoadwCars", "SpaceRoadwEnemySpawners" });

        RoadSegments.Add(RoadTypes.Forest, new string[] { "Forest_ManyTrees", "Forest_FewTrees" });

        RoadSegments.Add(RoadTypes.Test, new string[] { "Test" });

        // PortRoad3Boats fills three of six entries, so it is chosen about half the time.
        RoadSegments.Add(RoadTypes.Port, new string[] { "PortRoad0", "PortRoad1BoatShed","PortRoad2", "PortRoad3Boats", "PortRoad3Boats", "PortRoad3Boats" });

        RoadSegments.Add(RoadTypes.CityPark, new string[] { "CityParkRoad0", "CityParkRoad1", "CityParkRoad2" });

        RoadSegments.Add(RoadTypes.Industrial, new string[] { "RoadIndustrial0", "RoadIndustrialManyCars1" });

        RoadSegments.Add(RoadTypes.MythicalWheatFieldRoad, new string[] { "MythicalRoad0", "MythicalRoad1", "MythicalRoad3" });

        RoadSegments.Add(RoadTypes.MythicalCornFieldRoad, new string[] { "MythicalCornRoad3" });

        RoadSegments.Add(RoadTypes.MythicalTownRoad, new string[] { "MythicalTownRoad0" });

        RoadSegments.Add(RoadTypes.ManyCarsNPostBoxes, new string[] { "Road0", "ManyCars1Postboxes" });

        RoadSegments.Add(RoadTypes.ManyCarsNObelisks, new string[] { "Road0", "ManyCars1Obelisks" });

        RoadSegments.Add(RoadTypes.SciFi, new string[] { "RoadSciFi0"});

        RoadSegments.Add(RoadTypes.PostApoc, new string[] { "PostApocRoad0"});
        RoadSegments.Add(RoadTypes.PostApoc2, new string[] { "PostApocRoad1"});
        RoadSegments.Add(RoadTypes.PostApoc3, new string[] { "PostApocRoad2"});

        RoadSegments.Add(RoadTypes.PostApocObelisks, new string[] { "PostApocRoad0Obelisks" });

        RoadSegments.Add(RoadTypes.SciFi2, new string[] { "RoadSciFi1"});

        RoadSegments.Add(RoadTypes.SciFiCars, new string[] { "RoadSciFi0Cars" });

        RoadSegments.Add(RoadTypes.PostApocManyObelisks, new string[] { "PostApocRoad0ManyObelisks"});

        RoadSegments.Add(RoadTypes.JapanRoad, new string[] { "JapanRoad0"});

        RoadSegments.Add(RoadTypes.JapanRoadColor, new string[] { "JapanRoad0Color"});

        RoadSegments.Add(RoadTypes.ForestNFlags, new string[] { "Forest_ManyTreesNFlags"});

        RoadSegments.Add(RoadTypes.ForestNEvilPillars, new string[] { "Forest_ManyTreesNEvilPillars"});

        RoadSegments.Add(RoadTypes.ForestNOrbs, new string[] { "Forest_ManyTreesNOrbs"});

        RoadSegments.Add(RoadTypes.Dungeon0, new string[] { "DungeonRoad0" });
    }

    /// <summary>
    /// Returns Game/Roads/ plus a random name for GameModel.LocationInfo.RoadType; for Normal it
    /// picks one of nine names, such as Game/Roads/Road3. A road type with no entry makes the
    /// lookup throw KeyNotFoundException.
    /// </summary>
    public static string GetNextRoadSegmentName()
    {
        
        var roadType = GameModel.LocationInfo.RoadType;
        string name = "Game/Roads/";
        // Int Random.Range excludes the upper bound, so the index always falls inside the array.
        var indx = Random.Range(0, RoadSegments[roadType].Length);
        name += RoadSegments[roadType][indx];

        return name;
    }
}
