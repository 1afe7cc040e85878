using Xunit;

public class MissionCatalogueTests : GameTest
{
    [Fact]
    public void ObjectiveTextsCarryTheirCounts()
    {
        Assert.Equal("Kill 30 Enemy Stickmen", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.KillEnemyStickmen, 30)));
        Assert.Equal("Collect 0.3 kg of Gold", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.CollectGold, 0.3f)));
        Assert.Equal("Finish in less than 01:30", LocationMissionRegistry.GetObjectiveText(new MissionObjective(MissionObjectiveTypes.FinishInTime, 90)));
    }
}
