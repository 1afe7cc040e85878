/*
 * Drives one location button on the map screen. Start takes the map controller singleton and calls
 * Init. Init asks LocationMissionRegistry whether this zone/location pair is locked and passes the
 * answer to SetLocationLocked, which builds the visuals. An unlocked button shows its mission
 * icons in one of two ways, chosen by GameModel.NewUI: as objective icons that each become a
 * button calling OnPressNew, or as a row of full and empty stars. Presses are dropped while the
 * zone is locked and otherwise go to the map controller with the zone and location indices.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationButton : MonoBehaviour {

    [SerializeField]
    private MapScreenController _mapScreenController;

    [SerializeField]
    private int _locationIndex;

    [SerializeField]
    private int _zoneIndex;

    [SerializeField]
    private Image _squareImage;

    [SerializeField]
    GameObject _lockImage;

    [SerializeField]
    private GameObject _stars;

    [SerializeField]
    private Sprite _starFull;

    [SerializeField]
    private Sprite _starEmpty;

    [SerializeField]
    private Image[] _missionStars;

    /// <summary>
    /// Starts true, so the button counts as locked until Init reads the real state.
    /// </summary>
    private bool _isLocked = true;

	// Use this for initialization
	void Start ()
    {
        _mapScreenController = MapScreenController.Instance;
        Init();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void Init()
    {
        _isLocked = LocationMissionRegistry.GetIsLocationLocked(_zoneIndex, _locationIndex);
        Debug.Log(gameObject.name + " Button Init _zoneIndex = " + _zoneIndex + ", _locationIndex = " + _locationIndex + " isLocked = " + _isLocked);
        SetLocationLocked(_isLocked);
    }

    public void OnPress()
    {
        if (LocationMissionRegistry.IsZoneLocked(_zoneIndex))
        {
            return;
        }

        _mapScreenController.OnPressLocationButton(_zoneIndex, _locationIndex);
    }

    public void OnPressNew(int missionIndex)
    {
        if (LocationMissionRegistry.IsZoneLocked(_zoneIndex))
        {
            return;
        }

        GameModel.OnPressMissionInvoke();

        // The selection circle moves onto the pressed icon before the controller learns which
        // mission was picked.
        MapScreenController.Instance.SelectCircle.position = _missionStars[missionIndex].transform.position;
        _mapScreenController.OnPressLocationButtonNewUI(_zoneIndex, _locationIndex, missionIndex);
    }

    public void SetLocationLocked(bool isLocked)
    {
        // Both indicators are hidden first, so only the branch below decides which one shows.
        _lockImage.SetActive(false);
        _stars.SetActive(false);
        if (isLocked)
        {
            // A locked button deactivates its own game object, so its components stop running and
            // it takes no presses.
            gameObject.SetActive(false);
            _lockImage.SetActive(true);
        }
        else
        {
            _stars.SetActive(true);
            int starsCount = LocationMissionRegistry.GetStarsCount(_zoneIndex, _locationIndex);

            if (GameModel.NewUI)
            {
                // In the new UI the location itself is not pressable; removing its Button leaves
                // only the per-icon buttons made below.
                Button button = GetComponent<Button>();
                if (button != null)
                {
                    Destroy(button);
                }
                // Icon i reads MissionObjectivesList[i], so the location needs at least as many
                // objectives as there are icons.
                for (int i = 0; i < _missionStars.Length; i++)
                {
                    MissionObjective missionObjective = LocationMissionRegistry.GetLocationInfo(_zoneIndex, _locationIndex).MissionObjectivesList[i];
                    // For an objective type X this loads ObjectiveIcons/X, or ObjectiveIconsBlue/X
                    // once that objective is complete.
                    string resourcesLoad = "ObjectiveIcons/" + missionObjective.ObjectiveType.ToString();
                    bool isComplete = LocationMissionRegistry.GetLocationInfo(_zoneIndex, _locationIndex).IsObjectiveComplete(i);
                    if (isComplete)
                    {
                        resourcesLoad = "ObjectiveIconsBlue/" + missionObjective.ObjectiveType.ToString();
                    }
                    
                    _missionStars[i].sprite = Resources.Load<Sprite>(resourcesLoad);
                    // A repeated Init keeps the button, listener and name that the first call gave
                    // the icon.
                    Button starButton = _missionStars[i].GetComponent<Button>();
                    if (starButton == null)
                    {
                        starButton = _missionStars[i].gameObject.AddComponent<Button>();
                        // The lambda needs a per-iteration copy because it would otherwise capture
                        // the shared for-loop variable, and every icon would then report the final
                        // value of i.
                        int missionIndex = i;
                        starButton.onClick.AddListener(() => OnPressNew(missionIndex));
                        starButton.gameObject.name += " StarN = " + i;
                    }

                    // An icon that an earlier call made half transparent already has its check mark.
                    if (isComplete && _missionStars[i].color.a != 0.5f)
                    {
                        // The check mark is parented to the icon, scaled to 0.4, offset by 0.5 on
                        // its own local x and y, and given a zero local rotation.
                        GameObject checkMark = GameFactory.CreateGameObject("MenuMap/CheckMark", _missionStars[i].transform.position);
                        checkMark.transform.parent = _missionStars[i].transform;
                        float scaleFactorMark = 0.4f;
                        checkMark.transform.localScale = new Vector3(scaleFactorMark, scaleFactorMark, scaleFactorMark);
                        checkMark.transform.Translate(0.5f, 0.5f, 0f);
                        checkMark.transform.localEulerAngles = Vector3.zero;
                        _missionStars[i].color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    
                }
            }
            else
            {
                for (int i = 0; i < _missionStars.Length; i++)
                {

                    MissionObjective missionObjective = LocationMissionRegistry.GetLocationInfo(_zoneIndex, _locationIndex).MissionObjectivesList[i];
                    string resourcesLoad = "ObjectiveIcons/" + missionObjective.ObjectiveType.ToString();
                    Debug.Log(resourcesLoad);

                    // Stars fill from the left: with starsCount 2 and three icons, icons 0 and 1
                    // get _starFull and icon 2 gets _starEmpty.
                    if (starsCount > i)
                    {
                        _missionStars[i].sprite = _starFull;
                    }
                    else
                    {
                        _missionStars[i].sprite = _starEmpty;
                    }
                }
            }
        }
    }
}
