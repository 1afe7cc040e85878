/// <summary>
/// Names the background segment prefab for the current location: one per background type.
/// </summary>
public class BackgroundScenerySegmentsRegistry
{
    public static string GetNextBackgroundSegmentName()
    {
        return "Game/Backgrounds/" + GameModel.LocationInfo.BackgroundType;
    }
}
