/*
 * Drives the character customization scene through a test harness: LoadShop registers BuildShop as
 * that scene's builder, loads the scene and advances two frames. BuildShop wires a controller,
 * four item-type buttons, a hero with item objects, a notification window and, when asked, the
 * tutorial into an inactive root, then activates it. BuildShop fills the instance fields, and each
 * test reads them after LoadShop returns, so they always describe the shop built last. Tests seed
 * GameModel and the registries before loading, because the shop reads them when it starts. They
 * then press buttons, run time and check visible flags, texts, stored purchases and scene changes.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    const CharacterCustomizationTypes Helmet = CharacterCustomizationTypes.Helmet;
    /// <summary>
    /// Hero field names for the four item types, in the order of the buttons' type indices;
    /// ItemCounts gives how many item objects each type gets, so helmets have five and swords six.
    /// </summary>
    static readonly string[] ItemFields = { "_helmets", "_arms", "_swords", "_legs" };
    static readonly int[] ItemCounts = { 5, 4, 6, 4 };
    /// <summary>
    /// Tutorial overlay fields in step order, so Flags(_overlays) reads block, select, buy and
    /// fight from left to right.
    /// </summary>
    static readonly string[] OverlayFields = { "_tutorialOverlayBlockInteraction", "_tutorialOverlaySelectHelmet", "_tutorialOverlayBuyHelmet", "_tutorialOverlayFight" };

    /// <summary>
    /// Every load assigns these again; _tutorial, _overlays, _back, _fight and _group are assigned
    /// only when the tutorial is built.
    /// </summary>
    CharacterCustomizationController _shop;
    CharacterCustomizationButton[] _buttons;
    GameObject[][] _items;
    GameObject[] _overlays;
    GameObject _window, _back, _fight;
    Animator _fade;
    AudioSource _sound;
    CharacterCustomizationTutorial _tutorial;
    CanvasGroup _group;

    /// <summary>
    /// The tutorial flag adds the tutorial objects, and extra may add components to the root before
    /// it is activated.
    /// </summary>
    void LoadShop(bool tutorial = false, Action<GameObject> extra = null)
    {
        Engine.SceneBuilders["CharacterCustomization"] = () => BuildShop(tutorial, extra);
        SceneManager.LoadScene("CharacterCustomization");
        Engine.Frame();
        Engine.Frame();
    }

    void BuildShop(bool tutorial, Action<GameObject> extra)
    {
        var root = Build("Scene");
        // The root stays inactive while its fields are filled, so in Unity no component under it
        // wakes or enables before its references are set.
        root.SetActive(false);
        _shop = Build("Controller", root).AddComponent<CharacterCustomizationController>();
        _fade = Build("Fade", root).AddComponent<Animator>();
        _sound = Build("Sound", root).AddComponent<AudioSource>();
        _sound.clip = new AudioClip(0.2f);
        var hero = Build("Hero", root).AddComponent<CharacterCustomizationVisuals>();
        _items = new GameObject[4][];
        _buttons = new CharacterCustomizationButton[4];
        for (int t = 0; t < 4; t++)
        {
            // Each item object is a child of the hero, so index i in _items[t] is item i of that
            // type.
            _items[t] = Enumerable.Range(0, ItemCounts[t]).Select(i => Build("Item" + i, hero.gameObject)).ToArray();
            Set(hero, ItemFields[t], _items[t]);
            var b = _buttons[t] = Build("Button" + t, root).AddComponent<CharacterCustomizationButton>();
            // The button type is the loop index cast to the enum, so button t controls the items
            // in ItemFields[t]; the expected flags in BrowsingWrapsAndActivatingEquipsABoughtItem
            // depend on this pairing.
            Set(b, "_type", (CharacterCustomizationTypes)t);
            // Each button gets three state objects, and Shown later requires exactly one of them
            // to be active.
            foreach (string f in new[] { "_buttonActivate", "_buttonActivated", "_buttonBuy" })
            {
                Set(b, f, Build(f, b.gameObject));
            }
            Set(b, "_percent", Build("Percent", b.gameObject).AddComponent<TextMeshProUGUI>());
            Set(b, "_price", Build("Price", b.gameObject).AddComponent<TextMeshProUGUI>());
        }
        var light = Build("LightPosition", root);
        // The purchase test expects the spawned upgrade light to end up at this position.
        light.transform.position = new Vector3(1, 2, 3);
        Set(_shop, "_fadeToBlack", _fade);
        Set(_shop, "_customizationButtons", _buttons);
        Set(_shop, "_textGoldCount", Build("Gold", root).AddComponent<TextMeshProUGUI>());
        Set(_shop, "_buttonSound", _sound);
        Set(_shop, "_upgradeLightPosition", light.transform);
        _shop.characterCustomizationVisuals = hero;
        _shop.BackgroundPanel = Build("Panel", root).AddComponent<Image>();
        var notice = Build("Notification", root).AddComponent<NotificationWindow>();
        _window = Build("Window", notice.gameObject);
        Set(notice, "_window", _window);
        Set(notice, "_notificationText", _window.AddComponent<TextMeshProUGUI>());
        if (tutorial)
        {
            _tutorial = Build("Tutorial", root).AddComponent<CharacterCustomizationTutorial>();
            _overlays = OverlayFields.Select(f => Build(f, _tutorial.gameObject)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                Set(_tutorial, OverlayFields[i], _overlays[i]);
            }
            Set(_tutorial, "_buttonBack", _back = Build("Back", root));
            Set(_tutorial, "_buttonFight", _fight = Build("Fight", root));
            Set(_tutorial, "_customizationCanvasGroup", _group = Build("Canvas", root).AddComponent<CanvasGroup>());
            // The tutorial's select and buy steps act on this helmet button.
            Set(_tutorial, "_customizationHelmet", _buttons[0]);
        }
        // extra runs while the root is still inactive, so any component it adds also has its
        // fields set before it starts.
        extra?.Invoke(root);
        root.SetActive(true);
    }

    static string Text(object owner, string field) { return Get<TextMeshProUGUI>(owner, field).text; }

    static string Shown(CharacterCustomizationButton b)
    {
        // Single throws unless exactly one of the three state objects is active, so every call
        // also checks that the button shows a single state.
        return new[] { "_buttonActivate", "_buttonActivated", "_buttonBuy" }.Single(f => Get<GameObject>(b, f).activeSelf);
    }

    /// <summary>
    /// One digit per object in array order, 1 when active; five helmets with the second one worn
    /// give 01000.
    /// </summary>
    static string Flags(GameObject[] objects) { return string.Concat(objects.Select(g => g.activeSelf ? 1 : 0)); }

    static string Scene() { return SceneManager.GetActiveScene().name; }

    /// <summary>
    /// Builds an object with the given component and registers it as a resource under the same
    /// path, so the shop can load it during the test.
    /// </summary>
    static void Register(string path, Type component)
    {
        var go = Build(path);
        go.AddComponent(component);
        Resources.Register(path, go);
    }

    [Fact]
    public void BuyingWithEnoughGoldKeepsTheHelmetEquipped()
    {
        // Player prefs are pointed at a temporary file, which the finally block deletes.
        string path = Path.GetTempFileName();
        TextWriter console = Console.Out;
        try
        {
            PlayerPrefs.FilePath = path;
            GameModel.Gold = 10;
            GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
            Register("UpgradeLight", typeof(Light));
            LoadShop();
            CharacterCustomizationButton helmet = _buttons[0];
            // Gold shows with two decimals, so 10 reads 10.00 kg, while a price shows as a whole
            // number.
            Assert.Equal("10.00 kg", Text(_shop, "_textGoldCount"));
            // Stepping from helmet 0 to helmet 1, which is not owned, shows its price of 7 and the
            // buy state.
            helmet.OnButtonNext();
            Assert.Equal("7 kg", Text(helmet, "_price"));
            Assert.Equal("_buttonBuy", Shown(helmet));

            // Console output is captured around the purchase to check the analytics line, which
            // has two spaces after LVL; the finally block restores the console even if an
            // assertion fails in between.
            var log = new StringWriter();
            Console.SetOut(log);
            helmet.OnButtonBuy();
            Console.SetOut(console);

            Assert.Contains("Analytics event: Purchased Helmet LVL  20", log.ToString());
            // 10 gold minus the price of 7 leaves 3, shown as 3.00 kg, and the bought helmet is
            // both owned and worn.
            Assert.Equal("3.00 kg", Text(_shop, "_textGoldCount"));
            Assert.Equal("_buttonActivated", Shown(helmet));
            Assert.Equal("01000", Flags(_items[0]));
            // The UpgradeLight resource registered above holds the only Light, and that light must
            // stand at the LightPosition object's (1, 2, 3).
            Assert.Equal(new Vector3(1, 2, 3), UnityEngine.Object.FindObjectOfType<Light>().transform.position);
            // The stored values below are read after saving to the temporary file.
            PlayerPrefs.Save();
            PlayerPrefs.FilePath = path;
            Assert.Equal(3f, GameModel.Gold);
            Assert.True(CharacterCustomizationRegistry.GetIsItemPurchased(Helmet, 1));
            Assert.Equal(1, CharacterCustomizationRegistry.GetActiveItemIndex(Helmet));
            Assert.Empty(Engine.Exceptions);
        }
        finally
        {
            Console.SetOut(console);
            File.Delete(path);
        }
    }

    [Fact]
    public void BuyingShortOfGoldShowsTheNoticeAndKeepsTheGold()
    {
        // 6.5 is below the helmet price of 7, so the purchase must fail and leave the gold and its
        // display unchanged.
        GameModel.Gold = 6.5f;
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        LoadShop();
        Assert.False(_window.activeSelf);
        _buttons[0].OnButtonNext();
        _buttons[0].OnButtonBuy();
        Assert.True(_window.activeSelf);
        Assert.Equal("Not enough gold :(", _window.GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(6.5f, GameModel.Gold);
        Assert.Equal("6.50 kg", Text(_shop, "_textGoldCount"));
        Assert.False(CharacterCustomizationRegistry.GetIsItemPurchased(Helmet, 1));
        Assert.Equal("_buttonBuy", Shown(_buttons[0]));
    }

    [Fact]
    public void BrowsingWrapsAndActivatingEquipsABoughtItem()
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        // Helmet 4 is owned but not worn, and the other types start where the first flag check
        // expects them: arms 2 of 4, sword 5 of 6 and legs 1 of 4.
        CharacterCustomizationRegistry.PurchaseItem(Helmet, 4);
        CharacterCustomizationRegistry.SetActiveItemIndex(CharacterCustomizationTypes.Arms, 2);
        CharacterCustomizationRegistry.SetActiveItemIndex(CharacterCustomizationTypes.Sword, 5);
        CharacterCustomizationRegistry.SetActiveItemIndex(CharacterCustomizationTypes.Legs, 1);
        LoadShop();
        CharacterCustomizationButton helmet = _buttons[0];
        Assert.Equal(new[] { "10000", "0010", "000001", "0100" }, _items.Select(Flags));

        // Previous from index 0 wraps to the last helmet, index 4, which reads LVL  80 and, being
        // owned, offers activation; Next then wraps back to the worn index 0.
        helmet.OnButtonPrevious();
        Assert.Equal("00001", Flags(_items[0]));
        Assert.Equal("LVL  80", Text(helmet, "_percent"));
        Assert.Equal("_buttonActivate", Shown(helmet));
        helmet.OnButtonNext();
        Assert.Equal("10000", Flags(_items[0]));
        Assert.Equal("_buttonActivated", Shown(helmet));

        helmet.OnButtonPrevious();
        // Activating helmet 4 stores it as the active index, and the armour stat for helmet 4,
        // arms 2, sword 5 and legs 1 must be 7.
        helmet.OnButtonActivate();
        Assert.Equal("_buttonActivated", Shown(helmet));
        Assert.Equal(4, CharacterCustomizationRegistry.GetActiveItemIndex(Helmet));
        Assert.Equal(7, CharacterCustomizationRegistry.GetArmorStat());
    }

    [Fact]
    public void FirstVisitTutorialLeadsThroughBuyingTheNextHelmet()
    {
        // Starting the tutorial must leave between 7 and 17 gold and must make helmet 1 unowned
        // again, which the tutorial's buy step then purchases.
        GameModel.Gold = 2;
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        CharacterCustomizationRegistry.PurchaseItem(Helmet, 1);
        LoadShop(true);
        float gold = GameModel.Gold;
        Assert.InRange(gold, 7f, 17f);
        Assert.False(CharacterCustomizationRegistry.GetIsItemPurchased(Helmet, 1));
        // At the start only the block-interaction overlay shows, back and fight are hidden and the
        // customization canvas is fully transparent.
        Assert.Equal("1000", Flags(_overlays));
        Assert.False(_back.activeSelf || _fight.activeSelf);
        Assert.Equal(0f, _group.alpha);

        // Two seconds in, the canvas is about half faded in and the first overlay is still up; by
        // 3.1 seconds the select-helmet overlay has replaced it.
        Engine.Run(2f);
        Assert.InRange(_group.alpha, 0.45f, 0.55f);
        Assert.Equal("1000", Flags(_overlays));
        Engine.Run(1.1f);
        Assert.Equal("0100", Flags(_overlays));

        // Each click moves one overlay on: selecting shows helmet 1 in its buy state, and buying
        // shows the fight overlay and button, marks the tutorial finished and takes the price of
        // 7.
        _tutorial.OnClickSelectNextHelmet();
        Assert.Equal("0010", Flags(_overlays));
        Assert.Equal("_buttonBuy", Shown(_buttons[0]));
        Assert.Equal("01000", Flags(_items[0]));
        _tutorial.OnClickBuyHelmet();
        Assert.Equal("0001", Flags(_overlays));
        Assert.True(_fight.activeSelf);
        Assert.True(GameModel.ShopTutorialFinished);
        Assert.Equal(gold - 7, GameModel.Gold, 3);
        Assert.Equal(1, CharacterCustomizationRegistry.GetActiveItemIndex(Helmet));
        Assert.Empty(Engine.Exceptions);

        // Starting the tutorial again with 50 gold already held leaves the gold at 50.
        GameModel.ShopTutorialFinished = false;
        GameModel.Gold = 50;
        LoadShop(true);
        Assert.Equal(50f, GameModel.Gold);
    }

    [Fact]
    public void LaterVisitsSkipTheTutorial()
    {
        // With the tutorial marked finished nothing is reset: after four seconds no overlay shows,
        // the canvas is opaque, both buttons are active and gold and purchases stay as seeded.
        GameModel.ShopTutorialFinished = true;
        GameModel.Gold = 2;
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        CharacterCustomizationRegistry.PurchaseItem(Helmet, 1);
        CharacterCustomizationRegistry.SetActiveItemIndex(Helmet, 1);
        LoadShop(true);
        Engine.Run(4f);
        Assert.Equal("0000", Flags(_overlays));
        Assert.Equal(1f, _group.alpha);
        Assert.True(_back.activeSelf && _fight.activeSelf);
        Assert.Equal(2f, GameModel.Gold);
        Assert.True(CharacterCustomizationRegistry.GetIsItemPurchased(Helmet, 1));
        Assert.Equal("01000", Flags(_items[0]));
    }

    [Fact]
    public void EscapeAndFightLoadTheirScenesAfterTheFade()
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        Register("FullScreenObjectiveUI", typeof(CanvasGroup));
        LoadShop();
        // The fade plays FadeOutBlack on load; turning it off first shows that Escape turns it
        // back on in FadeBlack, with the button sound playing.
        Assert.True(_fade.GetCurrentAnimatorStateInfo(0).IsName("FadeOutBlack"));
        _fade.gameObject.SetActive(false);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(_fade.gameObject.activeSelf && _fade.GetCurrentAnimatorStateInfo(0).IsName("FadeBlack"));
        Assert.True(_sound.isPlaying);
        // The Map scene loads between 0.95 and 1.0 seconds after Escape.
        Engine.Run(0.95f);
        Assert.Equal("CharacterCustomization", Scene());
        Engine.Run(0.05f);
        Assert.Equal("Map", Scene());

        LoadShop();
        // Without the tutorial the shop builds no CanvasGroup, so the one found must be the
        // registered FullScreenObjectiveUI, which appears between 0.35 and 0.45 seconds after
        // Play; Game loads between 0.95 and 1.05 seconds.
        _shop.OnButtonPlay();
        Engine.Run(0.35f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<CanvasGroup>());
        Engine.Run(0.1f);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<CanvasGroup>());
        Engine.Run(0.5f);
        Assert.Equal("CharacterCustomization", Scene());
        Engine.Run(0.1f);
        Assert.Equal("Game", Scene());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WithoutALocationTheShopSendsThePlayerToTheMap()
    {
        // With no location set, loading the shop ends in the Map scene.
        GameModel.LocationInfo = null;
        LoadShop();
        Assert.Equal("Map", Scene());
    }

    [Fact]
    public void BackgroundShowsBuildingsByProgressAndSetsThePanelColour()
    {
        // Stars are spread three per location: star i completes objective i % 3 of location i / 3,
        // so 16 stars fill locations 0 to 4 and one objective of location 5.
        foreach ((int zone, int stars) in new[] { (0, 9), (1, 16), (2, 10) })
        {
            for (int i = 0; i < stars; i++)
            {
                LocationMissionRegistry.GetLocationInfo(zone, i / 3).SetObjectiveComplete(i % 3);
            }
        }
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        GameObject[] buildings = null;
        var colour = new Color(0.2f, 0.3f, 0.4f, 1f);
        LoadShop(extra: root =>
        {
            var background = Build("Buildings", root).AddComponent<CharacterCustomizationBackgroundBuildings>();
            buildings = Enumerable.Range(0, 6).Select(i => Build("Building" + i, background.gameObject)).ToArray();
            Set(background, "_buildingsSciFi", buildings);
            Set(Build("PanelBackground", root).AddComponent<SetCharacterCustomizationPanelBackground>(), "_color", colour);
        });
        // With this progress four of the six buildings show; the panel starts white and takes the
        // configured colour within 0.05 seconds.
        Assert.Equal("111100", Flags(buildings));
        Assert.Equal(new Color(1, 1, 1, 1), _shop.BackgroundPanel.color);
        Engine.Run(0.05f);
        Assert.Equal(colour, _shop.BackgroundPanel.color);
    }
}
