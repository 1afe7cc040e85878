/*
 * Each test builds its objects directly, runs time with Engine and checks the visible result:
 * tween values at known fractions of their durations, the outro's fade and scene change, and
 * lighting and ambient colour chosen by background type. Other tests cover border offsets that
 * follow the screen aspect, water fading, material swaps per scene, the pet's animation setup and
 * shutdown, and localized fonts, margins and texts. Several tests change shared state such as the
 * screen size, the system language or GameModel's location before adding the components that read
 * it.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Tweens, outros, lighting and looks, the pet and localized texts.
public partial class WorldTests
{
    [Fact]
    public void TweensReachTheirTargetOverTheirDuration()
    {
        var camera = Add<Camera>();
        // Tweening toward 30 over two seconds, the field of view reads 45 after one second and 30
        // at the end, when the tween disables itself; a zero-duration orthographic tween applies
        // 10 at once and is disabled.
        TweenFOV fov = TweenFOV.Begin(camera.gameObject, 2f, 30f);
        Engine.Run(1f);
        Assert.Equal(45f, camera.fieldOfView, 2);
        Engine.Run(1.1f);
        Assert.Equal(30f, camera.fieldOfView, 3);
        Assert.False(fov.enabled);
        TweenOrthoSize ortho = TweenOrthoSize.Begin(camera.gameObject, 0f, 10f);
        Assert.Equal(10f, camera.orthographicSize);
        Assert.False(ortho.enabled);

        var panel = Add<UIPanel>();
        var inPanel = Build("Label", panel.gameObject).AddComponent<UIWidget>();
        // This widget sits under a plain Window object, not a panel, so tweening the Window from 1
        // to 0.5 moves the widget itself, which reads 0.75 halfway.
        var widget = Build("Label", Build("Window")).AddComponent<UIWidget>();
        TweenAlpha.Begin(panel.gameObject, 1f, 0f);
        TweenAlpha.Begin(widget.transform.parent.gameObject, 1f, 0.5f);
        Engine.Run(0.5f);
        Assert.Equal(0.5f, panel.alpha, 2);
        Assert.Equal(0.75f, widget.alpha, 2);
        Engine.Run(0.5f);
        Assert.Equal(0f, panel.alpha, 3);
        // The panel's tween changes only the panel's alpha, and its child widget keeps 1.
        Assert.Equal(1f, inPanel.alpha);
    }

    [Fact]
    public void OutroFadesThenLoadsTheNextSceneWithTheHeroInHisItems()
    {
        // Helmet index 2 is stored before Init, so the hero in Outro2 must wear the third of its
        // three helmets.
        CharacterCustomizationRegistry.SetActiveItemIndex(CharacterCustomizationTypes.Helmet, 2);
        CharacterCustomizationRegistry.Init();
        GameObject[] helmets = null;
        // helmets stays null until this builder runs, which tells the test when Outro2 has loaded.
        Engine.SceneBuilders["Outro2"] = () =>
        {
            GameObject hero = Build("Hero");
            hero.SetActive(false);
            var visuals = hero.AddComponent<CharacterCustomizationVisuals>();
            helmets = Enumerable.Range(0, 3).Select(i => Build("Helmet", hero)).ToArray();
            Set(visuals, "_helmets", helmets);
            foreach (string field in new[] { "_arms", "_swords", "_legs" })
            {
                Set(visuals, field, new[] { Build(field, hero) });
            }
            Set(hero.AddComponent<Outro2>(), "_visuals", visuals);
            hero.SetActive(true);
        };
        GameObject root = Build("Outro");
        root.SetActive(false);
        GameObject fade = Build("Fade", root);
        var outro = root.AddComponent<OutroScene>();
        Set(outro, "_fade", fade);
        Set(outro, "_nextSceneName", "Outro2");
        root.SetActive(true);
        // The fade object is still off at 2.4 seconds and on by 2.6; Outro2 is not built at 6.9
        // seconds and is the active scene by 7.1.
        Engine.Run(2.4f);
        Assert.False(fade.activeSelf);
        Engine.Run(0.2f);
        Assert.True(fade.activeSelf);
        Engine.Run(4.3f);
        Assert.Null(helmets);
        Engine.Run(0.2f);
        Assert.Equal("Outro2", SceneManager.GetActiveScene().name);
        // One more frame lets the hero apply the stored helmet, leaving only index 2 active.
        Engine.Frame();
        Assert.Equal(new[] { false, false, true }, helmets.Select(h => h.activeSelf));
    }

    [Fact]
    public void LightingIsTakenFromTheMatchingBackground()
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(1, 1);
        var trees = Add<GameLightSettings>();
        var trees1 = Add<GameLightSettings>();
        trees.BackgroundType = BackgroundSceneryTypes.Trees;
        trees1.BackgroundType = BackgroundSceneryTypes.Trees1;
        trees1.lightDirectionalColor = new Color(0f, 0f, 1f, 1f);
        trees1.lightDirectionalIntensity = 0.7f;
        trees1.ambientLight = new Color(0f, 1f, 0f, 1f);
        var light = Add<Light>();
        var ambient = Add<SetAmbientColors>();
        // The expected values are those of the Trees1 entry, so location (1, 1) must pick that
        // background's light colour, intensity and ambient colour.
        ambient._lightingSetting = new[] { trees1, trees };
        Set(ambient, "_lightDirectional", light);
        Engine.Frame();
        Assert.Equal(trees1.lightDirectionalColor, light.color);
        Assert.Equal(0.7f, light.intensity);
        Assert.Equal(trees1.ambientLight, RenderSettings.ambientLight);
    }

    [Fact]
    public void BordersFollowTheAspectWaterFadesAndWhiteMaterialIsSetOnlyInGameScenes()
    {
        // The first border is added under a square screen and keeps its 1.7 offset after the
        // screen becomes 1920 by 1080, where the second border gets about -0.633.
        Screen.width = 1024;
        Screen.height = 1024;
        Transform square = Add<BordersAspectOffset>().transform;
        var water = new Material();
        Set(Add<WaterFade>(), "_material", water);
        Engine.Run(0.5f);
        Screen.width = 1920;
        Screen.height = 1080;
        Transform wide = Add<BordersAspectOffset>().transform;
        Engine.Run(0.75f);
        Assert.Equal(1.7f, square.position.x, 4);
        Assert.Equal(-0.6333f, wide.position.x, 3);
        // Water alpha is between 0.7 and 0.8 at 1.25 seconds and has fallen to between 0.15 and
        // 0.3 a second later.
        Assert.InRange(water.color.a, 0.7f, 0.8f);
        Engine.Run(1f);
        Assert.InRange(water.color.a, 0.15f, 0.3f);

        var white = new Material();
        foreach (string scene in new[] { "Map", "Game", "Outro2" })
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
            var renderer = Add<Renderer>();
            Set(renderer.gameObject.AddComponent<SetMaterialWhiteColor>(), "_gameMaterial", white);
            Engine.Run(0.2f);
            // The white material is applied in Game and Outro2 but not in Map.
            Assert.Equal(scene != "Map", renderer.sharedMaterial == white);
        }
    }

    [Fact]
    public void PetClipsAreSetUpAndStopWhenTheMapLoads()
    {
        var setting = Add<csSetting>();
        setting.petStand01 = new AnimationClip();
        setting.petAttack01 = new AnimationClip();
        GameObject go = Build("Pet");
        go.SetActive(false);
        var animation = go.AddComponent<Animation>();
        var box = go.AddComponent<BoxCollider>();
        var pet = go.AddComponent<csPet>();
        go.SetActive(true);
        // Activation makes the box a trigger, turns off automatic playing, enables the pet AI and
        // registers both clips under their field names, the stand clip looping and the attack clip
        // playing once.
        Assert.True(box.isTrigger && !animation.playAutomatically && pet._petAI.enabled);
        Assert.Equal((setting.petStand01, WrapMode.Loop), (animation["petStand01"].clip, animation["petStand01"].wrapMode));
        Assert.Equal((setting.petAttack01, WrapMode.Once), (animation["petAttack01"].clip, animation["petAttack01"].wrapMode));

        // Starting to load the map disables the animation, the pet AI and the pet itself.
        GameModel.OnStartLoadMapInvoke();
        Assert.False(animation.enabled || pet._petAI.enabled || pet.enabled);
    }

    [Fact]
    public void TextsAreLocalizedAndRussianGetsItsFontAndMargin()
    {
        var fonts = new[] { new TextMeshProFont(), new TextMeshProFont() };
        Resources.Register("Fonts/EN_FONT", fonts[0]);
        Resources.Register("Fonts/RU_FONT", fonts[1]);
        foreach (SystemLanguage language in new[] { SystemLanguage.English, SystemLanguage.Russian })
        {
            // The language is set before each text is added: Russian gets the RU font and a top
            // margin of 15, English keeps its margin of 2, and the bottom margin stays 4 in both
            // cases.
            Application.systemLanguage = language;
            var text = Add<TextMeshProUGUI>();
            text.margin = new Vector4(1f, 2f, 3f, 4f);
            Set(text.gameObject.AddComponent<SetTMProFontOnLocalization>(), "_textMesh", text);
            Engine.Frame();
            Assert.Equal(fonts[(int)language], text.font);
            Assert.Equal(language == SystemLanguage.Russian ? 15f : 2f, text.margin.y);
            Assert.Equal(4f, text.margin.w);
        }

        Application.systemLanguage = SystemLanguage.English;
        var label = Add<TMPROLocalization>();
        var mesh = label.gameObject.AddComponent<TextMeshProUGUI>();
        Set(label, "_textMesh", mesh);
        // With English selected, the key KITTENS resolves to Kittens.
        Set(label, "_langText", "KITTENS");
        Engine.Frame();
        Assert.Equal("Kittens", mesh.text);
    }
}
