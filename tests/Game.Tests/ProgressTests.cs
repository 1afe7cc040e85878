using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void CompletedObjectivesGiveStarsKeptBetweenRuns()
    {
        string path = Path.GetTempFileName();
        try
        {
            // Each test points PlayerPrefs at its own temp file, which the finally block removes.
            PlayerPrefs.FilePath = path;
            LocationInfo info = LocationMissionRegistry.GetLocationInfo(0, 1);
            info.SetObjectiveComplete(0);
            info.SetObjectiveComplete(2);
            PlayerPrefs.Save();
            // Setting the path again after Save starts the fresh run, so the asserts below read
            // what was saved.
            PlayerPrefs.FilePath = path;

            Assert.Equal(2, info.GetStarsCount());
            Assert.False(info.IsObjectiveComplete(1));
            Assert.Equal(2, LocationMissionRegistry.GetStarsCount(0, 1));
            // Stars belong to one location; neither a neighbour in the same zone nor the same
            // index in another zone gets any.
            Assert.Equal(0, LocationMissionRegistry.GetStarsCount(0, 0));
            Assert.Equal(0, LocationMissionRegistry.GetStarsCount(1, 1));
            // The zone total adds its locations: 2 from location 1 and 0 from the rest.
            Assert.Equal(2, LocationMissionRegistry.GetStarsCount(0));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void ZoneOpensWhenThePreviousZoneHasEnoughStars()
    {
        Assert.False(LocationMissionRegistry.IsZoneLocked(0));
        LocationMissionRegistry.SetLocationFullStars(0, 0);
        LocationMissionRegistry.SetLocationFullStars(0, 1);
        LocationMissionRegistry.GetLocationInfo(0, 2).SetObjectiveComplete(0);
        LocationMissionRegistry.GetLocationInfo(0, 2).SetObjectiveComplete(1);
        Assert.True(LocationMissionRegistry.IsZoneLocked(1));
        // Zone 0 holds 3 + 3 + 2 = 8 stars here, one short of what zone 1 asks for.
        Assert.Equal(1, LocationMissionRegistry.GetNeededStarsToUnlockZone(1));
        Assert.True(LocationMissionRegistry.GetIsLocationLocked(1, 0));

        LocationMissionRegistry.GetLocationInfo(0, 2).SetObjectiveComplete(2);
        Assert.False(LocationMissionRegistry.IsZoneLocked(1));
        Assert.Equal(0, LocationMissionRegistry.GetNeededStarsToUnlockZone(1));
        Assert.False(LocationMissionRegistry.GetIsLocationLocked(1, 0));
        Assert.True(LocationMissionRegistry.IsZoneLocked(2));
        // Zone 1 has no stars yet, so zone 2 still asks for its full 15.
        Assert.Equal(15, LocationMissionRegistry.GetNeededStarsToUnlockZone(2));
    }

    [Fact]
    public void LocationIsLockedUntilItsZoneHasItsStarsToUnlock()
    {
        Assert.Equal(4, LocationMissionRegistry.GetLocationInfo(0, 2).StarsToUnlock);
        Assert.False(LocationMissionRegistry.GetIsLocationLocked(0, 0));
        LocationMissionRegistry.SetLocationFullStars(0, 0);
        // Location 0 gives 3 stars, one short of the 4 location 2 needs.
        Assert.True(LocationMissionRegistry.GetIsLocationLocked(0, 2));
        LocationMissionRegistry.GetLocationInfo(0, 1).SetObjectiveComplete(1);
        // One star from a different location reaches the 4, so the count is over the whole zone.
        Assert.False(LocationMissionRegistry.GetIsLocationLocked(0, 2));
        Assert.True(LocationMissionRegistry.GetLocationInfo(0, 2).IsUnlocked());
        // An index past the zone's ten reports locked.
        Assert.True(LocationMissionRegistry.GetIsLocationLocked(0, 10));
    }

    [Fact]
    public void FullAndNoStarsSetEveryObjectiveOfOneLocation()
    {
        LocationMissionRegistry.SetLocationFullStars(0, 3);
        LocationMissionRegistry.SetLocationFullStars(0, 4);
        Assert.Equal(3, LocationMissionRegistry.GetStarsCount(0, 3));
        LocationMissionRegistry.SetLocationNoStars(0, 3);
        Assert.Equal(0, LocationMissionRegistry.GetStarsCount(0, 3));
        Assert.False(LocationMissionRegistry.GetLocationInfo(0, 3).IsObjectiveComplete(2));
        // Only location 4's three stars are left after location 3 is cleared.
        Assert.Equal(3, LocationMissionRegistry.GetStarsCount(0));
    }

    [Fact]
    public void ZoneUnlockedNoticeIsRememberedPerZone()
    {
        Assert.False(LocationMissionRegistry.IsZoneUnlockedNotificationShowed(1));
        LocationMissionRegistry.SetZoneUnlockedNotificationShowed(1);
        Assert.True(LocationMissionRegistry.IsZoneUnlockedNotificationShowed(1));
        // The flag is kept per zone; marking zone 1 leaves zone 2 unmarked.
        Assert.False(LocationMissionRegistry.IsZoneUnlockedNotificationShowed(2));
    }
}
