using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapScreenTests : GameTest
{
    /// <summary>
    /// Multi-line texts under test are built with the platform newline, so the expected strings
    /// join their lines with it too.
    /// </summary>
    static readonly string NL = Environment.NewLine;
    readonly Sprite _on = new Sprite(), _off = new Sprite();
    MapScreenController _map;
    Image[] _uiStars;
    TextMeshProUGUI _objectives, _needText;
    GameObject _objectivesUI, _needUI;
    Animator _animator;
    GameObject[] _zoneButtons;
    Canvas[] _canvases;
    Camera _camera;
    LocationButton[] _buttons;

    public MapScreenTests()
    {
        // Loading "Map" runs BuildMap. GameModel's selection is static and would otherwise carry
        // over from an earlier test.
        Engine.SceneBuilders["Map"] = BuildMap;
        GameModel.LocationInfo = null;
        GameModel.ActiveObjectiveIndex = 0;
    }

    [Fact]
    public void PressingAnUnlockedLocationShowsItsObjectivesAndStars()
    {
        // Objective 2 of location 0-0 done gives one star: the button fills stars by count (on,
        // off, off), while the objectives panel marks by objective index (off, off, on).
        LocationMissionRegistry.GetLocationInfo(0, 0).SetObjectiveComplete(2);
        LoadMap();
        LocationButton first = _buttons[0];
        Assert.True(Get<GameObject>(first, "_stars").activeSelf);
        Assert.False(Get<GameObject>(first, "_lockImage").activeSelf);
        Assert.Equal(new[] { _on, _off, _off }, Get<Image[]>(first, "_missionStars").Select(i => i.sprite));

        // Goes through the listener that Location wires up, so the Button wiring is tested as well
        // as OnPress.
        first.GetComponent<Button>().onClick.Invoke();

        Assert.Same(LocationMissionRegistry.GetLocationInfo(0, 0), GameModel.LocationInfo);
        Assert.True(_objectivesUI.activeSelf);
        Assert.False(_needUI.activeSelf);
        Assert.Equal("Kill 30 Ronin" + NL + "Destroy 20 Haystacks" + NL + "Collect 0.3 kg of Gold", _objectives.text);
        Assert.Equal(new[] { _off, _off, _on }, _uiStars.Select(i => i.sprite));
        Assert.True(_animator.GetCurrentAnimatorStateInfo(0).IsName("ObjectivesUIAppear"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PressingALockedLocationShowsTheStarsStillNeeded()
    {
        LoadMap();
        LocationButton locked = _buttons[1];
        // Location 0-2 sits under zone 0's buttons but is itself hidden while locked. OnPress is
        // still called directly to reach its "need more" text.
        Assert.False(locked.gameObject.activeSelf);
        Assert.True(Get<GameObject>(locked, "_lockImage").activeSelf);

        locked.OnPress();
        Assert.False(_objectivesUI.activeSelf);
        Assert.True(_needUI.activeSelf);
        Assert.Equal("Need 4 more stars to" + NL + "Unlock", _needText.text);

        // Full stars on 0-0 cut the need from 4 to 1, and the text turns singular.
        LocationMissionRegistry.SetLocationFullStars(0, 0);
        locked.OnPress();
        Assert.Equal("Need 1 more star to" + NL + "Unlock", _needText.text);
    }

    [Fact]
    public void PlayOpensTheShopOnlyForAnUnlockedSelection()
    {
        LoadMap();
        // Nothing is selected yet, so Play must leave the scene as it is. A frame runs before each
        // check so a scene change would show.
        _map.OnButtonPlay();
        Engine.Frame();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);

        // A locked selection must not open the shop either.
        _buttons[1].OnPress();
        _map.OnButtonPlay();
        Engine.Frame();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);

        _buttons[0].GetComponent<Button>().onClick.Invoke();
        _map.OnButtonPlay();
        Engine.Frame();
        Assert.Equal("CharacterCustomization", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NewUIObjectiveIconPressSelectsThatObjectiveAndRemovesTheArrow()
    {
        GameModel.NewUI = true;
        LocationMissionRegistry.GetLocationInfo(0, 0).SetObjectiveComplete(2);
        // The check-mark prefab is registered before the map loads, so icons can instantiate it
        // when their objective is complete.
        GameObject mark = Build("CheckMark");
        mark.AddComponent<SpriteRenderer>();
        Resources.Register("MenuMap/CheckMark", mark);
        LoadMap();
        var arrow = Build("Arrow").AddComponent<TutorialArrowFirstMission>();
        Engine.Frame();
        Assert.True(arrow);

        Image[] icons = Get<Image[]>(_buttons[0], "_missionStars");
        // With NewUI the location's own Button is gone; presses go through the objective icons
        // instead (see icons[1] below).
        Assert.Null(_buttons[0].GetComponent<Button>());
        Assert.Equal("ObjectiveIcons/DestroyHay", icons[1].sprite.name);
        Assert.Equal("ObjectiveIconsBlue/CollectGold", icons[2].sprite.name);
        Assert.Equal(0.5f, icons[2].color.a);
        Assert.NotNull(icons[2].GetComponentInChildren<SpriteRenderer>());
        Assert.Null(icons[1].GetComponentInChildren<SpriteRenderer>());
        LocationMissionRegistry.SetLocationFullStars(0, 0);
        // Init runs again so the icons pick up the stars added after loading; only then does icon
        // 1 get its check mark.
        _buttons[0].Init();
        Assert.NotNull(icons[1].GetComponentInChildren<SpriteRenderer>());
        // Destroy is deferred to the end of the frame, so the check waits one frame.
        UnityEngine.Object.Destroy(icons[2].GetComponentInChildren<SpriteRenderer>().gameObject);
        Engine.Frame();
        Assert.Null(icons[2].GetComponentInChildren<SpriteRenderer>());

        icons[1].GetComponent<Button>().onClick.Invoke();
        Engine.Frame();

        Assert.Equal(1, GameModel.ActiveObjectiveIndex);
        Assert.Same(LocationMissionRegistry.GetLocationInfo(0, 0), GameModel.LocationInfo);
        Assert.Equal(MissionObjectiveTypes.DestroyHay, GameModel.LocationInfo.CurrentMissionObjective.ObjectiveType);
        // Icons sits icon i at (i, 1, 0), so this position singles out icon 1.
        Assert.Equal(icons[1].transform.position, _map.SelectCircle.position);
        Assert.True(_objectivesUI.activeSelf);
        // A destroyed engine object converts to false. The arrow is gone, and one added after the
        // press removes itself too.
        Assert.False(arrow);
        var later = Build("Arrow").AddComponent<TutorialArrowFirstMission>();
        Engine.Frame();
        Assert.False(later);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ZoneButtonsAreShownOnlyForUnlockedZones()
    {
        LoadMap();
        Assert.True(_zoneButtons[0].activeSelf);
        Assert.False(_zoneButtons[1].activeSelf);
        Assert.Same(_camera, _canvases[1].worldCamera);
        _buttons[2].OnPress();
        // Location 1-0 is in zone 1, still locked, so pressing it selects nothing.
        Assert.Null(GameModel.LocationInfo);

        LocationMissionRegistry.SetLocationFullStars(0, 0);
        LocationMissionRegistry.SetLocationFullStars(0, 1);
        LocationMissionRegistry.SetLocationFullStars(0, 2);
        // Zones are judged when the map loads, so it is loaded again after all three zone 0
        // locations get full stars.
        LoadMap();
        Assert.True(_zoneButtons[1].activeSelf);
        Assert.False(_zoneButtons[2].activeSelf);
        _buttons[2].OnPress();
        Assert.Same(LocationMissionRegistry.GetLocationInfo(1, 0), GameModel.LocationInfo);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NotificationWindowShowsAndHides()
    {
        GameObject root = Build("Notification");
        // Inactive while its fields are set, so Awake and OnEnable run only once _window and
        // _notificationText are in place.
        root.SetActive(false);
        var notification = root.AddComponent<NotificationWindow>();
        GameObject window = Build("Window", root);
        var text = window.AddComponent<TextMeshProUGUI>();
        Set(notification, "_window", window);
        Set(notification, "_notificationText", text);
        root.SetActive(true);
        Engine.Frame();
        Assert.Same(notification, NotificationWindow.Instance);
        Assert.False(window.activeSelf);

        NotificationWindow.Instance.ShowNotification("Zone unlocked");
        Assert.True(window.activeSelf);
        Assert.Equal("Zone unlocked", text.text);
        notification.OnButtonOk();
        Assert.False(window.activeSelf);
    }

    void LoadMap()
    {
        SceneManager.LoadScene("Map");
        Engine.Frame();
        Engine.Frame();
    }

    void BuildMap()
    {
        GameObject root = Build("Map");
        // Same reason: the map's components wake only after every Set below has run.
        root.SetActive(false);
        _map = Build("Controller", root).AddComponent<MapScreenController>();
        _map.SelectCircle = Build("SelectCircle", root).transform;
        _camera = Build("Camera", root).AddComponent<Camera>();
        var ui = Build("Objectives", root).AddComponent<LocationObjectivesUIOnMap>();
        _animator = ui.gameObject.AddComponent<Animator>();
        _objectivesUI = Build("ObjectivesPanel", ui.gameObject);
        _needUI = Build("NeedMoreStars", ui.gameObject);
        _objectives = Build("Text", _objectivesUI).AddComponent<TextMeshProUGUI>();
        _needText = Build("Text", _needUI).AddComponent<TextMeshProUGUI>();
        _uiStars = Icons(_objectivesUI);
        Set(ui, "_starOn", _on);
        Set(ui, "_starOff", _off);
        Set(ui, "_stars", _uiStars);
        Set(ui, "_objectivesText", _objectives);
        Set(ui, "_UIAnimator", _animator);
        Set(ui, "_objectivesUI", _objectivesUI);
        Set(ui, "_needMoreStarsUI", _needUI);
        Set(ui, "_needMoreStarsText", _needText);
        var zones = new MapZoneUI[4];
        _zoneButtons = new GameObject[4];
        _canvases = new Canvas[4];
        for (int i = 0; i < 4; i++)
        {
            zones[i] = Build("Zone" + i, root).AddComponent<MapZoneUI>();
            _canvases[i] = zones[i].gameObject.AddComponent<Canvas>();
            _zoneButtons[i] = Build("Buttons", zones[i].gameObject);
            Set(zones[i], "_canvas", _canvases[i]);
            Set(zones[i], "_buttons", _zoneButtons[i]);
        }
        Set(_map, "_locationObjectivesUI", ui);
        Set(_map, "_zoneUIs", zones);
        Set(_map, "_camera", _camera);
        // Tests index by this order: 0 is unlocked at start, 1 is locked in zone 0, and 2 is in
        // zone 1.
        _buttons = new[] { Location(0, 0), Location(0, 2), Location(1, 0) };
        root.SetActive(true);
    }

    LocationButton Location(int zone, int location)
    {
        // Parented under the zone's Buttons object, so hiding a zone's buttons hides its
        // locations.
        GameObject go = Build("Location" + zone + "-" + location, _zoneButtons[zone]);
        var button = go.AddComponent<LocationButton>();
        go.AddComponent<Button>().onClick.AddListener(button.OnPress);
        GameObject stars = Build("Stars", go);
        Set(button, "_zoneIndex", zone);
        Set(button, "_locationIndex", location);
        Set(button, "_squareImage", go.AddComponent<Image>());
        Set(button, "_lockImage", Build("Lock", go));
        Set(button, "_stars", stars);
        Set(button, "_starFull", _on);
        Set(button, "_starEmpty", _off);
        Set(button, "_missionStars", Icons(stars));
        return button;
    }

    static Image[] Icons(GameObject parent)
    {
        var icons = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            icons[i] = Build("Icon" + i, parent).AddComponent<Image>();
            icons[i].transform.position = new Vector3(i, 1, 0);
        }
        return icons;
    }
}
