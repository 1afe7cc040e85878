/*
 * Runs the customization screen and serves as a scene-wide singleton for the buttons. Start
 * publishes Instance, rebuilds the registry, initializes every button and fades in from black. It
 * returns to the map when no location is chosen. Leaving the screen plays a fade and loads the
 * next scene after a delay.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterCustomizationController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; button handlers reach the controller through it, so they need this Start
    /// to have run first.
    /// </summary>
    public static CharacterCustomizationController Instance;
    
    [SerializeField] private Animator _fadeToBlack;
    [SerializeField] private CharacterCustomizationButton[] _customizationButtons;
    [SerializeField] private TextMeshProUGUI _textGoldCount;
    [SerializeField] public CharacterCustomizationVisuals characterCustomizationVisuals;
    [SerializeField] private AudioSource _buttonSound;
    [SerializeField] private Transform _upgradeLightPosition;
    public void PlayButtonSound()
    {
        _buttonSound.Play();
    }

    public Image BackgroundPanel;

    // Use this for initialization
    void Start()
    {
        Instance = this;

        AnalyticsIntegration.LogEvent("Loaded Store Screen");

        // Must run before Refresh, because each button's Init reads the item tables that this call
        // builds.
        CharacterCustomizationRegistry.Init();
        Refresh();
        characterCustomizationVisuals.Refresh();

        _fadeToBlack.gameObject.SetActive(true);
        _fadeToBlack.Play("FadeOutBlack");

        // Without a chosen location the screen cannot lead into a game, so it returns to the map.
        if (GameModel.LocationInfo == null)
        {
            SceneManager.LoadScene("Map");
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnButtonMap();
        }
    }


    void StartFadeBlack()
    {
        _fadeToBlack.gameObject.SetActive(true);
        // Normalized time 0 restarts the fade from its start even if it played before.
        _fadeToBlack.Play("FadeBlack",0,0);
    }

    public void OnButtonPlay()
    {
        PlayButtonSound();
        StartFadeBlack();
        // Invoke looks methods up by name, so renaming the target methods breaks these calls
        // silently; the objectives UI appears at 0.4 s and the game scene loads at 1 s.
        Invoke("CreateObjectivesUI", 0.4f);
        Invoke("LoadGameScene",1);
    }

    public void OnButtonMap()
    {
        PlayButtonSound();
        StartFadeBlack();
        Invoke("LoadMapScene",1);
    }

    private void LoadGameScene()
    {
        SceneManager.LoadScene("Game");
    }

    private void LoadMapScene()
    {
        SceneManager.LoadScene("Map");
    }

    public void RefreshGold()
    {
        // Gold is shown with two decimals, such as "12.50" followed by the localized unit.
        _textGoldCount.text = GameModel.Gold.ToString("0.00") +" " + Language.Get("KG");
    }

    private void Refresh()
    {
        RefreshGold();

        for (int i = 0; i < _customizationButtons.Length; i++)
        {
            _customizationButtons[i].Init();
        }
    }

    public void ShowUpgradeLight()
    {
        GameFactory.CreateGameObject("UpgradeLight", _upgradeLightPosition.position);
    }

    private void CreateObjectivesUI()
    {
        GameFactory.CreateGameObject("FullScreenObjectiveUI", new Vector3(100,100,100));
    }
}
