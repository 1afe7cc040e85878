using Xunit;

public class MissionCatalogueTests : GameTest
{
    [Fact]
    public void FortyLocationsTenAZoneEachWithThreeObjectivesThatHaveText()
    {
        Assert.Equal(40, LocationMissionRegistry.LocationInfoList.Count);
        for (int zone = 0; zone < 4; zone++)
        {
            for (int location = 0; location < 10; location++)
            {
                LocationInfo info = LocationMissionRegistry.GetLocationInfo(zone, location);
                Assert.Equal(3, info.MissionObjectivesList.Count);
                foreach (MissionObjective objective in info.MissionObjectivesList)
                {
                    Assert.NotEqual("", LocationMissionRegistry.GetObjectiveText(objective));
                }
            }
        }
        // Location index 10 is one past the ten a zone holds, and it gives null rather than
        // throwing.
        Assert.Null(LocationMissionRegistry.GetLocationInfo(0, 10));
        Assert.Equal("Kill 30 Ronin", LocationMissionRegistry.GetObjectiveText(LocationMissionRegistry.GetLocationInfo(0, 0).MissionObjectivesList[0]));
    }

    [Fact]
    public void ObjectiveTextsCarryTheirCounts()
    {
        Assert.Equal("Kill 30 Enemy Stickmen", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.KillEnemyStickmen, 30)));
        Assert.Equal("Collect 0.3 kg of Gold", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.CollectGold, 0.3f)));
        // The 90 seconds are shown as minutes and seconds, 01:30.
        Assert.Equal("Finish in less than 01:30", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.FinishInTime, 90)));
    }

    [Fact]
    public void BossTextsAreSingularOnlyForOne()
    {
        // Only the singular text is trimmed, so trailing spaces on it are not pinned down.
        Assert.Equal("Kill 1 Sensei Boss", Text(MissionObjectiveTypes.KillBossWhite, 1).TrimEnd());
        Assert.Equal("Kill 5 Sensei Bosses", Text(MissionObjectiveTypes.KillBossWhite, 5));
        // Zero takes the plural; only a count of exactly one is singular.
        Assert.Equal("Kill 0 Sensei Bosses", Text(MissionObjectiveTypes.KillBossWhite, 0));
        Assert.Equal("Kill 1 Redo-kun", Text(MissionObjectiveTypes.KillBossBlue, 1));
        Assert.Equal("Kill 7 Redo-kuns", Text(MissionObjectiveTypes.KillBossBlue, 7));
    }

    static string Text(MissionObjectiveTypes type, int count)
    {
        return LocationMissionRegistry.GetObjectiveText(new MissionObjective(type, count));
    }
}
