using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The map screen: selects the pressed location (or one of its objectives) for play and shows its
/// objectives, or the stars still needed when it is locked.
/// </summary>
public class MapScreenController : MonoBehaviour
{
    public static MapScreenController Instance;

    public Transform SelectCircle;

    [SerializeField] private LocationObjectivesUIOnMap _locationObjectivesUI;
    /// <summary>
    /// One per zone, in zone order.
    /// </summary>
    [SerializeField] private MapZoneUI[] _zoneUIs;
    [SerializeField] private Camera _camera;

    /// <summary>
    /// Set in Awake, so the location buttons find the instance and the registry in their Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
        LocationMissionRegistry.Init();
    }

    void Start()
    {
        for (int i = 0; i < _zoneUIs.Length; i++)
        {
            _zoneUIs[i].Init(_camera, LocationMissionRegistry.IsZoneLocked(i));
        }
    }

    public void OnPressLocationButton(int zone, int location)
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(zone, location);
        if (LocationMissionRegistry.GetIsLocationLocked(zone, location))
        {
            _locationObjectivesUI.SetNeedMoreStars(GameModel.LocationInfo, zone);
        }
        else
        {
            _locationObjectivesUI.SetObjectives(GameModel.LocationInfo);
        }
    }

    public void OnPressLocationButtonNewUI(int zone, int location, int missionIndex)
    {
        GameModel.ActiveObjectiveIndex = missionIndex;
        OnPressLocationButton(zone, location);
    }

    /// <summary>
    /// Opens the shop for the selected location, when it is unlocked.
    /// </summary>
    public void OnButtonPlay()
    {
        LocationInfo selected = GameModel.LocationInfo;
        if (selected != null && !LocationMissionRegistry.GetIsLocationLocked(selected.ZoneIdentifier, selected.LocationIdentifier))
        {
            SceneManager.LoadScene("CharacterCustomization");
        }
    }
}
