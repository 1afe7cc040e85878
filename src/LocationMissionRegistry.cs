/*
 * Holds the game's static table of zones and mission locations and answers questions about it.
 * Init fills ZoneNames and LocationInfoList once, and every other lookup method scans that list
 * for entries whose zone and location identifiers match the arguments, then reads or changes them.
 * Star counts come from each LocationInfo and are summed per location or per zone. Those sums,
 * checked against the _minStarsToUnlockNextZone thresholds, decide whether a zone is locked, and a
 * locked zone in turn locks each of its locations. GetObjectiveText turns one MissionObjective
 * into display text, and two helpers record in PlayerPrefsX whether a zone's unlock notification
 * was shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything is static, so every caller shares the same list, names and init flag. Init has to run
/// before any lookup, because LocationInfoList stays null until then and reading its Count throws
/// NullReferenceException.
/// </summary>
public class LocationMissionRegistry
{
    /// <summary>
    /// Set only at the very end of Init. A second call therefore returns at once and the list is
    /// not filled twice. If Init throws partway, the flag stays false and the next call starts over
    /// with fresh ZoneNames and a new list.
    /// </summary>
    static bool _inited = false;
	/// <summary>
	/// Filled by Init in zone order, ten entries per zone group, forty in all. Lookups scan it
	/// linearly and go by the identifiers each entry holds, so position matters only when two
	/// entries share the same zone and location pair.
	/// </summary>
	public static List<LocationInfo> LocationInfoList;
	/// <summary>
	/// Four display names, indexed 0 to 3 in the same order as the zone groups built in Init; null
	/// before Init runs.
	/// </summary>
	public static string[] ZoneNames;
    /// <summary>
    /// One value per zone index 0 to 3. It is public so other code can index it by zone. The
    /// readonly modifier fixes the array reference, but its elements can still be assigned.
    /// </summary>
    public static readonly int[] MaxStarsInZone = {12, 30, 24, 30};
    /// <summary>
    /// Indexed by the zone being unlocked, not by the zone that earns the stars: IsZoneLocked(z)
    /// compares the stars from zone z-1 with entry z. Entry 0 is never reached through
    /// IsZoneLocked, since zone 0 skips the check. Entry 4 is read only when a caller asks about
    /// zone 4. For example, zone 2 opens once zone 1 holds at least 15 stars.
    /// </summary>
    static readonly int[] _minStarsToUnlockNextZone = {0, 9, 15, 12, 25};

    /// <summary>
    /// Prefix for the PlayerPrefsX keys. The zone index is appended, so zone 2 uses
    /// ZONE_UNLOCKED_NOTIFICATION_SHOWED2 and each zone keeps its own independent flag.
    /// </summary>
    private const string ZONE_UNLOCKED_NOTIFICATION_SHOWED = "ZONE_UNLOCKED_NOTIFICATION_SHOWED";
    
    /// <summary>
    /// Builds the whole table; later calls do nothing. Each location gets its own list of three
    /// MissionObjective entries, passed to a LocationInfo constructor with zone and location
    /// indices and further numbers whose use is defined inside LocationInfo.
    /// </summary>
    public static void Init( )
    {
        // The guard lets callers invoke Init before any lookup without tracking whether it already
        // ran.
        if ( _inited )
        {
            return;
        }
        // Exactly four names, so code indexing ZoneNames by zone must stay within 0 to 3.
        ZoneNames = new string[4];
        // ==> ZONE 0 "ancient japan"
        ZoneNames[0] = "Ancient Japan";
        // ==> ZONE 1 "japan forest"
        ZoneNames[1] = "Japan Forest";
        // ==> ZONE 2 "egypt"
        ZoneNames[2] = "Egypt";
        // ==> ZONE 3 "dungeon"
        ZoneNames[3] = "The Dungeon";
        // A new list replaces any earlier one. The guard above keeps this from discarding the
        // entries of a completed run.
        LocationInfoList = new List<LocationInfo>( );
        // ==> LOCATION 1-1
#region Location 1-1
        List<MissionObjective> objectives = new List<MissionObjective>( );
        // Objective order matters: SetLocationFullStars completes indices 0, 1 and 2, and every
        // location here keeps exactly three objectives. The count is an int for most types and a
        // float for CollectGold and CollectOrbs, which GetObjectiveText prints through
        // CounterFloat.
        objectives.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyRonin,30));
        objectives.Add(new MissionObjective(MissionObjectiveTypes.DestroyHay,20));
        // The 0.3f amount is what GetObjectiveText shows: the COLLECT key text, then 0.3, then the
        // KG_GOLD key text.
        objectives.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,0.3f));
        // In each group of ten, the second argument stays fixed and the third counts 0 to 9. Both
        // follow the zone and location numbers in the region labels shifted down by one, so 1-1
        // becomes 0, 0. The remaining numbers pass through unchanged to LocationInfo.
        LocationInfo locationInfo1_1 = new LocationInfo(objectives, 0, 0, 0, 40, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,2,1,1);
        // Appending in order builds the list zone by zone. The lookups below never rely on list
        // position, only on the identifiers stored in each entry.
        LocationInfoList.Add(locationInfo1_1);
        #endregion
        // ==> LOCATION 1-2
        #region Location 1-2
        List<MissionObjective> objectives2 = new List<MissionObjective>( );
        // The IkkoIkki 50 and Ashigaru 8 objectives reach GetObjectiveText branches that pair a
        // localized KILL with hard-coded English nouns.
        objectives2.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyIkkoIkki, 50));
        objectives2.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyAshigaru, 8));
        objectives2.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,0.55f));
        LocationInfo locationInfo1_2 = new LocationInfo(objectives2, 0, 1, 2, 40, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,1,3,1);
        LocationInfoList.Add(locationInfo1_2);
        #endregion 
            // ==> LOCATION 1-3
        #region Location 1-3
        List<MissionObjective> objectives3 = new List<MissionObjective>( );
        // The SaveChickens noun is a fixed English word in GetObjectiveText, while the verb comes
        // from the SAVE key.
        objectives3.Add(new MissionObjective(MissionObjectiveTypes.SaveChickens,6));
        // FinishWithHealth 50 displays as "Finish with more than 50% Health", a sentence built
        // without Language.Get.
        objectives3.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,50));
        objectives3.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyIkkoIkki,60));

        LocationInfo locationInfo1_3 = new LocationInfo(objectives3, 0, 2, 4, 40, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,4,7,1,2,1,1);
        LocationInfoList.Add(locationInfo1_3);
        #endregion
        // ==> LOCATION 1-4
        #region Location 1-4
        List<MissionObjective> objectives4 = new List<MissionObjective>( );
        // TravelDistance 200 prints with the TRAVEL and METERS key texts around the number.
        objectives4.Add(new MissionObjective(MissionObjectiveTypes.TravelDistance,200));
        objectives4.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyAshigaru,40));
        objectives4.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,1.6f));

        LocationInfo locationInfo1_4 = new LocationInfo(objectives4, 0, 3, 7, 20, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,1,5,1);
        LocationInfoList.Add(locationInfo1_4);
        #endregion
        // ==> LOCATION 1-5
        #region Location 1-5
        List<MissionObjective> objectives5 = new List<MissionObjective>( );
        // FinishInTime counts seconds, so 90 is formatted as 01:30 by GetObjectiveText.
        objectives5.Add(new MissionObjective(MissionObjectiveTypes.FinishInTime,90));
        // KillBossRed 4 is shown with the RED_BOSS key, which that branch uses for every count.
        objectives5.Add(new MissionObjective(MissionObjectiveTypes.KillBossRed,4));
        objectives5.Add(new MissionObjective(MissionObjectiveTypes.KillBlueStickmen,15));

        LocationInfo locationInfo1_5 = new LocationInfo(objectives5, 0, 4, 6, 45, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,15,3,7,2,7,1,1);
        LocationInfoList.Add(locationInfo1_5);
        #endregion
        // ==> LOCATION 1-6
        #region Location 1-6
        List<MissionObjective> objectives6 = new List<MissionObjective>( );
        objectives6.Add(new MissionObjective(MissionObjectiveTypes.KillBossBlue,7));
        objectives6.Add(new MissionObjective(MissionObjectiveTypes.DestroyDumpsters,6));
        objectives6.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,50));

        LocationInfo locationInfo1_6 = new LocationInfo(objectives6, 0, 5, 11, 120, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,2,5,1,1);
        LocationInfoList.Add(locationInfo1_6);
        #endregion
        // ==> LOCATION 1-7
        #region Location 1-7
        List<MissionObjective> objectives7 = new List<MissionObjective>( );
        objectives7.Add(new MissionObjective(MissionObjectiveTypes.KillYellowStickmen,75));
        objectives7.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,30));
        objectives7.Add(new MissionObjective(MissionObjectiveTypes.KillBossWhite,17));

        LocationInfo locationInfo1_7 = new LocationInfo(objectives7, 0, 6, 13, 30, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,2,1,2);
        LocationInfoList.Add(locationInfo1_7);
        #endregion
        // ==> LOCATION 1-8
        #region Location 1-8
        List<MissionObjective> objectives8 = new List<MissionObjective>( );
        // Two objectives of the same type are allowed. The 20 and 50 sailor targets stay separate
        // entries, each displayed on its own and completed through its own index.
        objectives8.Add(new MissionObjective(MissionObjectiveTypes.KillSailorStickmen,20));
        objectives8.Add(new MissionObjective(MissionObjectiveTypes.KillBossSailor,15));
        objectives8.Add(new MissionObjective(MissionObjectiveTypes.KillSailorStickmen,50));

        LocationInfo locationInfo1_8 = new LocationInfo(objectives8, 0, 7, 10, 20, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,3,1,1);
        LocationInfoList.Add(locationInfo1_8);
        #endregion
        // ==> LOCATION 1-9
        #region Location 1-9
        List<MissionObjective> objectives9 = new List<MissionObjective>( );
        objectives9.Add(new MissionObjective(MissionObjectiveTypes.SaveKittens,5));
        objectives9.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,1.1f));
        objectives9.Add(new MissionObjective(MissionObjectiveTypes.KillSpikyZombies,80));

        LocationInfo locationInfo1_9 = new LocationInfo(objectives9, 0, 8, 17, 20, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,2,1,1);
        LocationInfoList.Add(locationInfo1_9);
        #endregion
        // ==> LOCATION 1-10
        #region Location 1-10
        List<MissionObjective> objectives10 = new List<MissionObjective>( );
        objectives10.Add(new MissionObjective(MissionObjectiveTypes.DestroyDumpsters,6));
        objectives10.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,1.4f));
        // A second CollectGold objective with a higher amount, 2.2 after 1.4. The registry neither
        // merges objectives of one type nor orders them by amount.
        objectives10.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,2.2f));

        LocationInfo locationInfo1_10 = new LocationInfo(objectives10, 0, 9, 18, 20, RoadTypes.JapanRoad, BackgroundSceneryTypes.Japan,10,3,7,1,3,1,1);
        LocationInfoList.Add(locationInfo1_10);
        #endregion
            // ==> LOCATION 2-1
        #region Location 2-1
        List<MissionObjective> objectives11 = new List<MissionObjective>( );
        // Zone group 1 starts here. Its ten entries are what GetStarsCount(1) sums when
        // IsZoneLocked checks zone 2 against the threshold of 15.
        objectives11.Add(new MissionObjective(MissionObjectiveTypes.KillWhiteStickmen,40));
        objectives11.Add(new MissionObjective(MissionObjectiveTypes.DestroyTrees,20));
        // CollectOrbs 0.5f takes the float path, so it prints as 0.5 followed by the hard-coded
        // "KG of ORBS".
        objectives11.Add(new MissionObjective(MissionObjectiveTypes.CollectOrbs,0.5f));

        // The second constructor argument changes from 0 to 1 here and stays 1 for the next ten
        // entries. This group also switches to its own road and scenery enum values.
        LocationInfo locationInfo2_1 = new LocationInfo(objectives11, 1, 0, 0, 40, RoadTypes.ForestNOrbs, BackgroundSceneryTypes.Trees,10,3,7,1,1,6,1);
        LocationInfoList.Add(locationInfo2_1);
        #endregion
        // ==> LOCATION 2-2
        #region Location 2-2
        List<MissionObjective> objectives12 = new List<MissionObjective>( );
        // KillBossWhite 5 prints as the plural "Sensei Bosses", because the singular is chosen
        // only when the count equals 1.
        objectives12.Add(new MissionObjective(MissionObjectiveTypes.DestroyEvilPillars,5));
        objectives12.Add(new MissionObjective(MissionObjectiveTypes.KillBossWhite,5));
        objectives12.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,1.2f));

        LocationInfo locationInfo2_2 = new LocationInfo(objectives12, 1, 1, 1, 40, RoadTypes.ForestNEvilPillars, BackgroundSceneryTypes.Trees1,10,3,7,1,1,6,1);
        LocationInfoList.Add(locationInfo2_2);
        #endregion
        // ==> LOCATION 2-3
        #region Location 2-3
        List<MissionObjective> objectives13 = new List<MissionObjective>( );
        objectives13.Add(new MissionObjective(MissionObjectiveTypes.DestroyFlags,7));
        objectives13.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,50));
        objectives13.Add(new MissionObjective(MissionObjectiveTypes.KillWhiteStickmen,60));

        LocationInfo locationInfo2_3 = new LocationInfo(objectives13, 1, 2, 3, 25, RoadTypes.ForestNFlags, BackgroundSceneryTypes.Trees,10,3,7,1,2,1,1);
        LocationInfoList.Add(locationInfo2_3);
        #endregion
        // ==> LOCATION 2-4
        #region Location 2-4
        List<MissionObjective> objectives14 = new List<MissionObjective>( );
        objectives14.Add(new MissionObjective(MissionObjectiveTypes.TravelDistance,150));
        objectives14.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,30));
        objectives14.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,3.0f));

        LocationInfo locationInfo2_4 = new LocationInfo(objectives14, 1, 3, 4, 30, RoadTypes.Forest, BackgroundSceneryTypes.Trees,10,3,7,1,2,5,1);
        LocationInfoList.Add(locationInfo2_4);
        #endregion
        // ==> LOCATION 2-5
        #region Location 2-5
        List<MissionObjective> objectives15 = new List<MissionObjective>( );
        objectives15.Add(new MissionObjective(MissionObjectiveTypes.FinishInTime,90));
        objectives15.Add(new MissionObjective(MissionObjectiveTypes.KillBossRed,4));
        objectives15.Add(new MissionObjective(MissionObjectiveTypes.KillBlueStickmen,55));

        LocationInfo locationInfo2_5 = new LocationInfo(objectives15, 1, 4, 6, 34, RoadTypes.Forest, BackgroundSceneryTypes.Trees,15,3,7,2,7,5,1);
        LocationInfoList.Add(locationInfo2_5);
        #endregion
        // ==> LOCATION 2-6
        #region Location 2-6
        List<MissionObjective> objectives16 = new List<MissionObjective>( );
        // KillBossBlue 10 takes the plural Redo-kuns branch in GetObjectiveText.
        objectives16.Add(new MissionObjective(MissionObjectiveTypes.KillBossBlue,10));
        objectives16.Add(new MissionObjective(MissionObjectiveTypes.DestroyTrees,35));
        objectives16.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,20));

        LocationInfo locationInfo2_6 = new LocationInfo(objectives16, 1, 5, 11, 40, RoadTypes.Forest, BackgroundSceneryTypes.Trees,10,3,7,1,1,10,2);
        LocationInfoList.Add(locationInfo2_6);
        #endregion
        // ==> LOCATION 2-7
        #region Location 2-7
        List<MissionObjective> objectives17 = new List<MissionObjective>( );
        objectives17.Add(new MissionObjective(MissionObjectiveTypes.KillBlueStickmen,75));
        objectives17.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,20));
        objectives17.Add(new MissionObjective(MissionObjectiveTypes.CollectSupplies,5));

        LocationInfo locationInfo2_7 = new LocationInfo(objectives17, 1, 6, 13, 30, RoadTypes.Forest, BackgroundSceneryTypes.Trees,10,3,7,1,2,1,2);
        LocationInfoList.Add(locationInfo2_7);
        #endregion
        // ==> LOCATION 2-8
        #region Location 2-8
        List<MissionObjective> objectives18 = new List<MissionObjective>( );
        objectives18.Add(new MissionObjective(MissionObjectiveTypes.KillSailorStickmen,43));
        objectives18.Add(new MissionObjective(MissionObjectiveTypes.KillBossSailor,15));
        objectives18.Add(new MissionObjective(MissionObjectiveTypes.KillSailorStickmen,80));

        LocationInfo locationInfo2_8 = new LocationInfo(objectives18, 1, 7, 10, 20, RoadTypes.Forest, BackgroundSceneryTypes.Trees,10,3,7,1,3,1,1);
        LocationInfoList.Add(locationInfo2_8);
        #endregion
        // ==> LOCATION 2-9
        #region Location 2-9
        List<MissionObjective> objectives19 = new List<MissionObjective>( );
        // SavePigs is displayed with the fixed verb "Catch" rather than the SAVE key.
        objectives19.Add(new MissionObjective(MissionObjectiveTypes.SavePigs,10));
        objectives19.Add(new MissionObjective(MissionObjectiveTypes.CollectOrbs,3.0f));
        objectives19.Add(new MissionObjective(MissionObjectiveTypes.KillBossRed,30));

        LocationInfo locationInfo2_9 = new LocationInfo(objectives19, 1, 8, 17, 20, RoadTypes.ForestNOrbs, BackgroundSceneryTypes.Trees,10,3,7,1,1,6,3);
        LocationInfoList.Add(locationInfo2_9);
        #endregion
        // ==> LOCATION 2-10
        #region Location 2-10
        List<MissionObjective> objectives20 = new List<MissionObjective>( );
        objectives20.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,3.4f));
        objectives20.Add(new MissionObjective(MissionObjectiveTypes.DestroyEvilPillars,6));
        objectives20.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,5.2f));

        LocationInfo locationInfo2_10 = new LocationInfo(objectives20, 1, 9, 18, 20, RoadTypes.ForestNEvilPillars, BackgroundSceneryTypes.Trees1,10,3,7,1,1,10,1);
        LocationInfoList.Add(locationInfo2_10);
        #endregion
        // ==> LOCATION 3-1
        #region Location 3-1
        List<MissionObjective> objectives21 = new List<MissionObjective>( );
        // Zone group 2 begins. GetObjectiveText shows DestroyNinjaBoats as "Egypt Boats".
        objectives21.Add(new MissionObjective(MissionObjectiveTypes.DestroyNinjaBoats,4));
        objectives21.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt1,15));
        objectives21.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,4.0f));

        LocationInfo locationInfo3_1 = new LocationInfo(objectives21, 2, 0, 0, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,3,3,2);
        LocationInfoList.Add(locationInfo3_1);
        #endregion
        // ==> LOCATION 3-2
        #region Location 3-2
        List<MissionObjective> objectives22 = new List<MissionObjective>( );
        objectives22.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt2,30));
        objectives22.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt1,12));
        objectives22.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,6.0f));

        LocationInfo locationInfo3_2 = new LocationInfo(objectives22, 2, 1, 1, 40, RoadTypes.PostApoc3, BackgroundSceneryTypes.Cliffs,10,3,7,1,1,9,1);
        LocationInfoList.Add(locationInfo3_2);
        #endregion
        // ==> LOCATION 3-3
        #region Location 3-3
        List<MissionObjective> objectives23 = new List<MissionObjective>( );
        objectives23.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt2,50));
        objectives23.Add(new MissionObjective(MissionObjectiveTypes.FixTurrets,3));
        objectives23.Add(new MissionObjective(MissionObjectiveTypes.CollectSupplies,3));

        LocationInfo locationInfo3_3 = new LocationInfo(objectives23, 2, 2, 3, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,1,1,1);
        LocationInfoList.Add(locationInfo3_3);
        #endregion
        // ==> LOCATION 3-4
        #region Location 3-4
        List<MissionObjective> objectives24 = new List<MissionObjective>( );
        objectives24.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt2,50));
        objectives24.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt3,30));
        objectives24.Add(new MissionObjective(MissionObjectiveTypes.CollectSupplies,7));

        LocationInfo locationInfo3_4 = new LocationInfo(objectives24, 2, 3, 4, 60, RoadTypes.PostApoc3, BackgroundSceneryTypes.Cliffs,10,3,7,1,1,4,2);
        LocationInfoList.Add(locationInfo3_4);
        #endregion
        // ==> LOCATION 3-5
        #region Location 3-5
        List<MissionObjective> objectives25 = new List<MissionObjective>( );
        objectives25.Add(new MissionObjective(MissionObjectiveTypes.FinishInTime,100));
        objectives25.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt3,34));
        objectives25.Add(new MissionObjective(MissionObjectiveTypes.FixTurrets,5));

        LocationInfo locationInfo3_5 = new LocationInfo(objectives25, 2, 4, 6, 35, RoadTypes.PostApoc3, BackgroundSceneryTypes.Cliffs,10,3,7,1,3,3,1);
        LocationInfoList.Add(locationInfo3_5);
        #endregion
        // ==> LOCATION 3-6
        #region Location 3-6
        List<MissionObjective> objectives26 = new List<MissionObjective>( );
        objectives26.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt3,65));
        objectives26.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,7f));
        objectives26.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,15f));

        LocationInfo locationInfo3_6 = new LocationInfo(objectives26, 2, 5, 11, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,1,21,1);
        LocationInfoList.Add(locationInfo3_6);
        #endregion
        // ==> LOCATION 3-7
        #region Location 3-7
        List<MissionObjective> objectives27 = new List<MissionObjective>( );
        objectives27.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,9f));
        objectives27.Add(new MissionObjective(MissionObjectiveTypes.KillEgypt3,70));
        objectives27.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,15f));

        LocationInfo locationInfo3_7 = new LocationInfo(objectives27, 2, 6, 13, 30, RoadTypes.PostApoc3, BackgroundSceneryTypes.Cliffs,10,3,7,1,1,17,1);
        LocationInfoList.Add(locationInfo3_7);
        #endregion
        // ==> LOCATION 3-8
        #region Location 3-8
        List<MissionObjective> objectives28 = new List<MissionObjective>( );
        // Both KillSingularities entries, 25 and 45, are displayed with the noun "Hiroshis".
        objectives28.Add(new MissionObjective(MissionObjectiveTypes.KillSingularities,25));
        objectives28.Add(new MissionObjective(MissionObjectiveTypes.KillSingularities,45));
        objectives28.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,9.9f));

        LocationInfo locationInfo3_8 = new LocationInfo(objectives28, 2, 7, 15, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,1,20,1);
        LocationInfoList.Add(locationInfo3_8);
        #endregion
        // ==> LOCATION 3-9
        #region Location 3-9
        List<MissionObjective> objectives29 = new List<MissionObjective>( );
        objectives29.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,6.1f));
        objectives29.Add(new MissionObjective(MissionObjectiveTypes.SaveKittens,4));
        objectives29.Add(new MissionObjective(MissionObjectiveTypes.SaveKittens,9));

        LocationInfo locationInfo3_9 = new LocationInfo(objectives29, 2, 8, 17, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,1,10,1);
        LocationInfoList.Add(locationInfo3_9);
        #endregion
        // ==> LOCATION 3-10
		#region Location 3-10
        List<MissionObjective> objectives30 = new List<MissionObjective>( );
        objectives30.Add(new MissionObjective(MissionObjectiveTypes.FixTurrets,5));
        objectives30.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,9.5f));
        objectives30.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,14.3f));

        LocationInfo locationInfo3_10 = new LocationInfo(objectives30, 2, 9, 18, 60, RoadTypes.SciFiCars, BackgroundSceneryTypes.JapWall,10,3,7,1,1,20,1);
        LocationInfoList.Add(locationInfo3_10);
        #endregion
        // ==> LOCATION 4-1
		#region Location 4-1
        List<MissionObjective> objectives31 = new List<MissionObjective>( );
        // Zone group 3 begins. GetStarsCount(3) sums its stars, and IsZoneLocked reads that sum
        // only when asked about zone 4, against entry 25.
        objectives31.Add(new MissionObjective(MissionObjectiveTypes.KillDungenoSamas,15));
        objectives31.Add(new MissionObjective(MissionObjectiveTypes.DestroyColumns,4));
        objectives31.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyDemonKun,25));

        LocationInfo locationInfo4_1 = new LocationInfo(objectives31, 3, 0, 0, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,5,2,1);
        LocationInfoList.Add(locationInfo4_1);
        #endregion
        // ==> LOCATION 4-2
		#region Location 4-2
        List<MissionObjective> objectives32 = new List<MissionObjective>( );
        // FinishInTime 60 displays as 01:00.
        objectives32.Add(new MissionObjective(MissionObjectiveTypes.FinishInTime,60));
        objectives32.Add(new MissionObjective(MissionObjectiveTypes.KillDungenoSamas,30));
        objectives32.Add(new MissionObjective(MissionObjectiveTypes.FixTurrets,2));

        LocationInfo locationInfo4_2 = new LocationInfo(objectives32, 3, 1, 1, 30, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,2,9,2);
        LocationInfoList.Add(locationInfo4_2);
        #endregion
        // ==> LOCATION 4-3
		#region Location 4-3
        List<MissionObjective> objectives33 = new List<MissionObjective>( );
        objectives33.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,21f));
        objectives33.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyMutantSpider,55));
        objectives33.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,11f));

        LocationInfo locationInfo4_3 = new LocationInfo(objectives33, 3, 2, 3, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,9,3);
        LocationInfoList.Add(locationInfo4_3);
        #endregion
        // ==> LOCATION 4-4
		#region Location 4-4
        List<MissionObjective> objectives34 = new List<MissionObjective>( );
        objectives34.Add(new MissionObjective(MissionObjectiveTypes.DestroyColumns,20));
        objectives34.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,3f));
        objectives34.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyMutantSpider,90));

        LocationInfo locationInfo4_4 = new LocationInfo(objectives34, 3, 3, 4, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,9,3);
        LocationInfoList.Add(locationInfo4_4);
        #endregion
        // ==> LOCATION 4-5
		#region Location 4-5
        List<MissionObjective> objectives35 = new List<MissionObjective>( );
        // 110 seconds displays as 01:50.
        objectives35.Add(new MissionObjective(MissionObjectiveTypes.FinishInTime,110));
        objectives35.Add(new MissionObjective(MissionObjectiveTypes.KillStickmanApocRaiderBoss,30));
        objectives35.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienSpheres,6));

        LocationInfo locationInfo4_5 = new LocationInfo(objectives35, 3, 4, 6, 55, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,7,3,7,1,1,6,3);
        LocationInfoList.Add(locationInfo4_5);
        #endregion
        // ==> LOCATION 4-6
		#region Location 4-6
        List<MissionObjective> objectives36 = new List<MissionObjective>( );
        objectives36.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienTurrets,3));
        objectives36.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyStickmanApocRaiders,22));
        objectives36.Add(new MissionObjective(MissionObjectiveTypes.FinishWithHealth,50));

        LocationInfo locationInfo4_6 = new LocationInfo(objectives36, 3, 5, 6, 120, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,10,3);
        LocationInfoList.Add(locationInfo4_6);
        #endregion
        // ==> LOCATION 4-7
		#region Location 4-7
        List<MissionObjective> objectives37 = new List<MissionObjective>( );
        objectives37.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienTurrets,14));
        objectives37.Add(new MissionObjective(MissionObjectiveTypes.DestroyColumns,17));
        objectives37.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienTurrets,7));

        LocationInfo locationInfo4_7 = new LocationInfo(objectives37, 3, 6, 13, 70, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,6,4);
        LocationInfoList.Add(locationInfo4_7);
        #endregion
        // ==> LOCATION 4-8
		#region Location 4-8
        List<MissionObjective> objectives38 = new List<MissionObjective>( );
        objectives38.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyStickmanApocRaiders,90));
        objectives38.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienSpheres,9));
        objectives38.Add(new MissionObjective(MissionObjectiveTypes.CollectSupplies,8));

        LocationInfo locationInfo4_8 = new LocationInfo(objectives38, 3, 7, 15, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,9,3);
        LocationInfoList.Add(locationInfo4_8);
        #endregion
        // ==> LOCATION 4-9
		#region Location 4-9
        List<MissionObjective> objectives39 = new List<MissionObjective>( );
        objectives39.Add(new MissionObjective(MissionObjectiveTypes.KillEnemyMutantSpider,60));
        objectives39.Add(new MissionObjective(MissionObjectiveTypes.CollectGold,16f));
        objectives39.Add(new MissionObjective(MissionObjectiveTypes.KillStickmanApocRaiderBoss,15));

        LocationInfo locationInfo4_9 = new LocationInfo(objectives39, 3, 8, 17, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,9,2);
        LocationInfoList.Add(locationInfo4_9);
        #endregion
        // ==> LOCATION 4-10
		#region Location 4-10
        List<MissionObjective> objectives40 = new List<MissionObjective>( );
        // This is the last location of the last zone group; right after it, Init marks the table
        // as built.
        objectives40.Add(new MissionObjective(MissionObjectiveTypes.KillStickmanApocRaiderBoss,40));
        objectives40.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienTurrets,15));
        objectives40.Add(new MissionObjective(MissionObjectiveTypes.DestroyAlienSpheres,10));

        LocationInfo locationInfo4_10 = new LocationInfo(objectives40, 3, 9, 18, 60, RoadTypes.Dungeon0, BackgroundSceneryTypes.DungeonWall,10,3,7,1,1,7,3);
        LocationInfoList.Add(locationInfo4_10);
        #endregion
        // Set only after all forty entries are added, so a partly built table is never marked
        // done.
        _inited = true;
    }
    	
    /// <summary>
    /// Gets the location info.
    /// </summary>
    /// <returns>The location info.</returns>
    /// <param name="zone">Zone.</param>
    /// <param name="location">Location.</param>
	public static LocationInfo GetLocationInfo(int zone, int location)
	{
		// Linear scan returning the first entry whose ZoneIdentifier and LocationIdentifier both
		// match. It throws before Init, because the list is still null.
		for(int i = 0; i < LocationInfoList.Count; i++)
		{
			if(LocationInfoList[i].ZoneIdentifier == zone && LocationInfoList[i].LocationIdentifier == location)
			{
				return LocationInfoList[i];
			}
		}
		// No match, for example location 10 or a negative zone, returns null, so callers have to
		// check the result before using it.
		return null;
	}

	/// <summary>
	/// Gets the stars count in a location
	/// </summary>
	/// <returns>The stars count.</returns>
	/// <param name="zone">Zone.</param>
	/// <param name="location">Location.</param>
	public static int GetStarsCount(int zone, int location)
	{
		// Sums rather than returning the first match: if two entries shared the pair, their stars
		// would add. An unknown pair yields 0, not null.
		int counter = 0;
		for(int i = 0; i < LocationInfoList.Count; i++)
		{
			if(LocationInfoList[i].ZoneIdentifier == zone && LocationInfoList[i].LocationIdentifier == location )
			{
				// Each entry's contribution comes from LocationInfo.GetStarsCount, so the result
				// reflects whatever state that class currently holds.
				counter += LocationInfoList[i].GetStarsCount();
			}
		}
		return counter;
	}

	/// <summary>
	/// Gets the stars count for an input zone
	/// </summary>
	/// <returns>The stars count.</returns>
	/// <param name="zone">Zone.</param>
	public static int GetStarsCount(int zone)
	{
		// Adds the stars of every entry in the zone; an unknown zone, or a negative one such as
		// -1, gives 0. To open zone 1, the stars across zone 0's ten locations must total at least
		// 9.
		int counter = 0;
		for(int i = 0; i < LocationInfoList.Count; i++)
		{
			if(LocationInfoList[i].ZoneIdentifier == zone)
			{
				counter += LocationInfoList[i].GetStarsCount();
			}
		}
		return counter;
	}

	/// <summary>
	/// Gets the stars max.
	/// </summary>
	/// <returns>The stars max.</returns>
	public static int GetStarsMax()
	{
        // Fixed value for every caller. It takes no zone argument and does not read
        // MaxStarsInZone.
        return 30;
	}   


    /// <summary>
    /// Sets the location no stars.
    /// </summary>
    /// <param name="zone">Zone.</param>
    /// <param name="location">Location.</param>
	public static void SetLocationNoStars(int zone, int location)
	{
		// Resets every entry matching both identifiers through SetNoStars. With no match, the
		// table is left unchanged and nothing reports it.
		for(int i = 0; i < LocationInfoList.Count; i++)
		{
			if(LocationInfoList[i].ZoneIdentifier == zone && LocationInfoList[i].LocationIdentifier == location)
			{
				LocationInfoList[i].SetNoStars();
			}
		}
	}

    /// <summary>
    /// Sets the location full stars.
    /// </summary>
    /// <param name="zone">Zone.</param>
    /// <param name="location">Location.</param>
	public static void SetLocationFullStars(int zone, int location)
	{
		for(int i = 0; i < LocationInfoList.Count; i++)
		{
			if(LocationInfoList[i].ZoneIdentifier == zone && LocationInfoList[i].LocationIdentifier == location)
			{
				// Marks objective indices 0, 1 and 2 complete, which covers all three objectives
				// each location receives in Init.
				LocationInfoList[i].SetObjectiveComplete(0);
				LocationInfoList[i].SetObjectiveComplete(1);
				LocationInfoList[i].SetObjectiveComplete(2);
			}
		}
	}

    /// <summary>
    /// Gets a value indicating whether this <see cref="LocationMissionRegistry"/> is location locked.
    /// </summary>
    /// <value><c>true</c> if is location locked; otherwise, <c>false</c>.</value>
    /// <param name="zone">Zone.</param>
    /// <param name="location">Location.</param>
    public static bool GetIsLocationLocked(int zone, int location)
    {
        // The zone lock wins: while a zone is locked, every location in it reports locked,
        // whatever its own state.
        if(IsZoneLocked(zone))
        {
          return true;
        }

        // Default for a pair that matches no entry, so an unknown location reads as locked rather
        // than open.
        bool locked = true;
        for(int i = 0; i < LocationInfoList.Count; i++)
        {
            if(LocationInfoList[i].ZoneIdentifier == zone && LocationInfoList[i].LocationIdentifier == location)
            {
                // Returns at the first match, inverting LocationInfo.IsUnlocked.
                return !LocationInfoList[i].IsUnlocked();
            }
        }
        return locked;
    }

	/// <summary>
	/// Builds the display string for one objective by walking an if-else chain on ObjectiveType.
	/// The verb usually comes from Language.Get, while some nouns and whole sentences are fixed
	/// English. A type with no branch leaves res empty, so the caller gets an empty string, not an
	/// exception.
	/// </summary>
	public static string GetObjectiveText(MissionObjective objective)
	{
		string res = "";
        string space = " ";
        // On a Russian system language the separator becomes two spaces. This affects only the
        // pieces joined with space, not literals that carry their own spaces.
        if(Application.systemLanguage == SystemLanguage.Russian)
        {
            space = "  ";
        }
		// "COLLECT x kg of GOLD";
		if(objective.ObjectiveType == MissionObjectiveTypes.CollectGold)
		{
            // CounterFloat is turned into text with the current culture's formatting, so 0.3 can
            // read as 0,3 under a culture that uses a comma as the decimal separator.
            res = Language.Get("COLLECT") + space + objective.CounterFloat + space + Language.Get("KG_GOLD");
		}
		// "DESTROY x HAYSTACKS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyHay)
		{
            res = Language.Get("DESTROY") + space + objective.CounterInt + space + Language.Get("HAYSTACKS");
		}
		// "COLLECT x SUPPLY CRATES";
		else if(objective.ObjectiveType == MissionObjectiveTypes.CollectSupplies)
		{
            res = Language.Get("COLLECT") + space + objective.CounterInt + space + Language.Get("SUPPLY_CRATES");
		}
		// "FINISH WITH MORE THAN X HEALTH% LEFT";
		else if(objective.ObjectiveType == MissionObjectiveTypes.FinishWithHealth)
		{
			// For a count of 50 this gives "Finish with more than 50% Health", with the % directly
			// after the number.
			res = "Finish with more than"+space+objective.CounterInt+"% Health";
		}
		// "KILL x SENSEI BOSS(ES)"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossWhite)
		{
			// A count of exactly 1 picks the singular noun; any other count, including 0, gets the
			// plural.
			if(objective.CounterInt == 1)
			{
                res = Language.Get("KILL") + space+objective.CounterInt+space+"Sensei Boss ";
			}
			else
			{
                res = Language.Get("KILL") + space+objective.CounterInt+space+"Sensei Bosses";
			}
		}
		// KILL x ALLIEN ZOMBIE(S) BOSS
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillAlienBossZombies)
		{
			if(objective.CounterInt == 1)
			{
				res = "Kill "+objective.CounterInt+" Alien Boss ";
			}
			else
			{
				res = "Kill "+objective.CounterInt+" Alien Bosses";
			}			
		}
		// "KILL x RED BOSS(ES)"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossRed)
		{
            // The red boss has no singular form here; the RED_BOSS key is used for every count.
            res = Language.Get("KILL") + space+objective.CounterInt+space+Language.Get("RED_BOSS");
		}
		// "KILL x BLUE BOSS(ES)"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossBlue)
		{
			if(objective.CounterInt == 1)
			{
                res = Language.Get("KILL") + space+objective.CounterInt+space+"Redo-kun";
			}
			else
			{
                res = Language.Get("KILL") + space+objective.CounterInt+space+"Redo-kuns";
			}
		}
		// KILL x DEMON ZOMBIE(S) BOSS
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillDemonBossZombies)
		{
			if(objective.CounterInt == 1)
			{
				res = "Kill "+objective.CounterInt+" Demon Boss ";
			}
			else
			{
				res = "Kill "+objective.CounterInt+" Demon Bosses";
			}			
		}
		// KILL x HELL ZOMBIE(S) BOSS
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillHellBossZombies)
		{
			if(objective.CounterInt == 1)
			{
				res = "Kill "+objective.CounterInt+" Hell Boss ";
			}
			else
			{
				res = "Kill "+objective.CounterInt+" Hell Bosses";
			}			
		}
		// "KILL x ORC STICKMAN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillOrcStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("ORC_STICKMEN");
		}
		// "KILL x BOSS ORC STICKMAN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossOrc)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("BOSS_ORC_STICKMEN");
		}
		// "KILL x ENEMY STICKMEN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("ENEMY_STICKMEN");
		}
		// DESTROY X LAVA SPHERES
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyAlienSpheres)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+" Lava Spheres";
		}
		// "KILL x WHITE ZOMBIES"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillWhiteZombies)
		{
            // There is no separator between count and noun here, so the literal's own leading
            // space gives one space even when the Russian setting doubles the separator elsewhere.
            res = Language.Get("KILL") + space+objective.CounterInt+" White Zombies";
		}
		// "KILL x DEMON ZOMBIES"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillDemonZombies)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+" Demon Zombies";
		}
		// "KILL x HELL ZOMBIES";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillHellZombies)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+" Hell Zombies";
		}
		// "KILL x ALIENS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillAlienZombies)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+" Aliens";
		}
		// "KILL x SPIKY ZOMBIES";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillSpikyZombies)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+" Spiky Zombies";
		}
		// "KILL x EXPLODING ZOMBIES";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillExplodingZombies)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+" Exploding Zombies";
		}
		// "FIX x TURRETS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.FixTurrets)
		{
            res = Language.Get("FIX")+space+objective.CounterInt+space+Language.Get("TURRETS");
		}
		// "DESTROY x LAZER TURRETS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyAlienTurrets)
		{
            res = Language.Get("DESTROY") + space+objective.CounterInt+space+"Lazer Turrets";
		}
		// "DESTROY x CARS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyCars)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("CARS");
		}
		// "DESTROY x TREES"
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyTrees)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("TREES");
		}
		// "KILL x SHIELD MEN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillYellowStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("SHIELD_STICKMEN");
		}
		// "KILL x ARMORED MEN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBlueStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("ARMORED_STICKMEN");
		}
		// "DESTROY x DUMPSTERS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyDumpsters)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("DUMPSTERS");
		}
		// "KILL x ARMORED SAILORS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossSailor)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+Language.Get("BOSS_SAILORS");
		}
		// "KILL x SAILORS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillSailorStickmen)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+Language.Get("SAILOR_STICKMEN");
		}
		// "DESTROY x Post Boxes"
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyPostBox)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("POST_BOXES");
		}
		// "KILL x RAIDERS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillRaiderStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("RAIDERS");
		}
		// "KILL x SWITCH MEN"
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillRedStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("RED_STICKMEN");
		}
		// "COLLECT x KG OF ORBS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.CollectOrbs)
		{
            res = Language.Get("COLLECT") + space+objective.CounterFloat+space+"KG of ORBS";
		}
		// "KILL x NORMAL STICKMEN";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillWhiteStickmen)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Senseis";
		}
		// "DESTROY x OBELISKS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyObelisks)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("OBELISKS");
		}
		// "KILL x CYBER MEN";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillCyberStickmen)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("CYBER_STICKMEN");
		}
		// "KILL x ARMORED CYBER MEN: THIS IS THE BOSS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillBossCyber)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("CYBER_BOSSES");
		}
		// "KILL x CYBER SPIDERS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillCyberSpiders)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("CYBER_SPIDERS");
		}
		// "KILL x CYBER BULLS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillCyberBulls)
		{
            res = Language.Get("KILL")+space+objective.CounterInt+space+Language.Get("CYBER_BULLS");
		}
		// "KILL x SINGULARITIES";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillSingularities)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+" Hiroshis";
		}
		// "DESTROY x NINJA BOATS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyNinjaBoats)
		{
            res = Language.Get("DESTROY") + space+objective.CounterInt+space+" Egypt Boats";
		}
		// "DESTROY x STICKMANAPOC-BOTS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyStickmanApocBots)
		{
            res = Language.Get("DESTROY")+space+objective.CounterInt+space+Language.Get("APOC_BOTS");
		}
		// "KILL x DEMONIC MEN";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyStickmanApocRaiders)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Lava men";
		}
		// "KILL x MUTANT SPIDERS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyMutantSpider)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Demon Spiders";
		}
		// "KILL x STICKMANAPOC-BOSS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillStickmanApocRaiderBoss)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Lava Bosses";
		}
		// ===> ADD === TEXT === ASIA ZONE
		// "KILL x RONIN BOYZ";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyRonin)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Ronin";
		}
		// "KILL x IKKO IKKY";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyIkkoIkki)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Ikko-Ikki";
		}
		// "KILL x ASHIGARU";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyAshigaru)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Ashigaru";
		}
		// "DESTROY x FLAGS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyFlags)
		{
            res = Language.Get("DESTROY") + space+objective.CounterInt+space+"Flags";
		}
		// "DESTROY x EVIL PILLARS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyEvilPillars)
		{
            res = Language.Get("DESTROY") + space+objective.CounterInt+space+" Evil Pillars";
		}
		// "SAVE x PIGS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.SavePigs)
		{
            // Uses the fixed verb "Catch" instead of a localized key.
            res = "Catch" + space+objective.CounterInt+space+" Pigs";
		}
		// ===> ADD === TEXT === EGYPT ZONE
		// "KILL x EGYPT1";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEgypt1)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Pharaoh Mummies";
		}
		// "KILL x EGYPT2";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEgypt2)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Nubian Troops";
		}
		// "KILL x EGYPT3";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEgypt3)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Spear Troops";
		}
		// "DESTROY x COLUMNS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.DestroyColumns)
		{
            res = Language.Get("DESTROY") + space+objective.CounterInt+space+" Columns";
		}
		// "KILL x DEMON KUNS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillEnemyDemonKun)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Demon Kuns";
		}
		// "KILL x DUNGENO SAMAS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.KillDungenoSamas)
		{
            res = Language.Get("KILL") + space+objective.CounterInt+space+"Dungeno Samas";
		}
		// "FINISH IN LESS THAN XX:YY"
		else if(objective.ObjectiveType == MissionObjectiveTypes.FinishInTime)
		{
            // For this type, CounterInt holds a number of seconds.
            int seconds = objective.CounterInt;
			// Integer division gives whole minutes, padded to at least two digits: 90 and 100 both
			// give 01, and 3600 would give 60.
			string min = (seconds/60).ToString("00");	//have the times look nice
			// The remainder gives the seconds, so 90 shows as 01:30 and 60 as 01:00.
			string sec = (seconds%60).ToString("00");
			string times = min + ":" + sec;
            res = Language.Get("FINISH_IN_LESS_THAN") + space+times;
		}
		// "TRAVEL x meters"
		else if(objective.ObjectiveType == MissionObjectiveTypes.TravelDistance)
		{
            res = Language.Get("TRAVEL") + space+objective.CounterInt+space+Language.Get("METERS");
		}
		else if (objective.ObjectiveType == MissionObjectiveTypes.SurviveTime)
        {
            // Unlike FinishInTime, this uses TimeSpan's default formatting, which includes hours:
            // 90 seconds becomes 00:01:30.
            TimeSpan t = TimeSpan.FromSeconds(objective.CounterInt);
            string answer = t.ToString();
            res = "Survive for " + answer;
        }
		// "SAVE x KITTENS"
		else if(objective.ObjectiveType == MissionObjectiveTypes.SaveKittens)
		{
            res = Language.Get("SAVE")+space+objective.CounterInt+space+Language.Get("KITTENS");
		}
		// "SAVE x CHICKENS";
		else if(objective.ObjectiveType == MissionObjectiveTypes.SaveChickens)
		{
            res = Language.Get("SAVE") + space+objective.CounterInt+space+"Chickens";
		}
		// Stays empty when no branch matched the objective type.
		return res;
	}
           

	public static int MinStarsToUnlockNextZone(int zoneIndex)
	{
		// A plain array read with no range check, so indices outside 0 to 4 throw
		// IndexOutOfRangeException.
		return _minStarsToUnlockNextZone[zoneIndex];
	}

	public static bool IsZoneLocked(int zoneIndex)
	{
		// Starts as unlocked, so zone 0 and any negative index fall through as open.
		bool locked = false;
		// zone 0 always unlocked; check starts from zone 1
		if(zoneIndex > 0)
		{
			// Only the previous zone's stars count, not a running total. Zone 3 checks zone 2's
			// stars against 12, however many stars zones 0 and 1 hold.
			int starsInLastZone = GetStarsCount(zoneIndex -1);
			// Strictly less locks and equal opens, so exactly 9 stars in zone 0 unlock zone 1. A
			// zone index of 5 or more reaches past the array and throws.
			if(starsInLastZone < MinStarsToUnlockNextZone(zoneIndex))
			{
				locked = true;
			}
		}
		return locked;
	}

	public static int GetNeededStarsToUnlockZone(int zoneIndex)
	{
		// There is no guard for zone 0: GetStarsCount(-1) matches nothing and returns 0, so the
		// result is entry 0, which is 0.
		int starsInLastZone = GetStarsCount(zoneIndex-1);
		// The result can be zero or negative once the zone is open. With 18 stars in zone 1, zone
		// 2 gives 15 - 18 = -3, so a caller showing it as a count has to treat values at or below
		// zero as already met.
		return MinStarsToUnlockNextZone(zoneIndex) - starsInLastZone;
	}
    
    public static bool IsZoneUnlockedNotificationShowed(int zoneIndex)
    {
        // Reads the per-zone flag and defaults to false when it was never set. Each zone's
        // notification counts as unshown until SetZoneUnlockedNotificationShowed runs for it.
        return PlayerPrefsX.GetBool(ZONE_UNLOCKED_NOTIFICATION_SHOWED + zoneIndex, false);
    }

    public static void SetZoneUnlockedNotificationShowed(int zoneIndex)
    {
        // Writes true under the same key format. Nothing in this class clears it, so once set it
        // stays true for that zone.
        PlayerPrefsX.SetBool(ZONE_UNLOCKED_NOTIFICATION_SHOWED + zoneIndex, true);
    }

}
