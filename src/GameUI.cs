/*
 * Drives the in-game HUD. OnEnable subscribes to GameModel's coin, health and flash events, and
 * OnDisable removes the same handlers. Start registers this instance as GameModel.GameUI, wires
 * the attack buttons to the scene's player attack component and sizes the armor frame from
 * GameModel.ArmorMax. Each frame, Update eases the shown gold toward the saved total and mirrors
 * the two energy fills. The health and armor bars are resized by changing widths against a fixed
 * full width.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    [SerializeField]
    private Button _buttonAttack;
    [SerializeField]
    private Image _buttonAttackImage;
    [SerializeField]
    private Button _buttonEnergyAttack;
    [SerializeField]
    private Image _buttonEnergyAttackImage;

    [SerializeField]
    private TextMeshProUGUI _goldText;
    [SerializeField]
    private RectTransform _healthBarRect;
    [SerializeField]
    private Image _healthBar;
    [SerializeField]
    private Animator _healthBarAnimation;
    [SerializeField]
    private Animator _goldGlow;
    /// <summary>
    /// The displayed gold value, which Update moves toward _finalGoldCount, the latest saved total.
    /// </summary>
    private float _activeGoldCount;
    private float _finalGoldCount;

    [SerializeField]
    private RectTransform _armorBarRect;
    [SerializeField]
    private Image _armorBar;
    [SerializeField]
    private Image _armorFrame;
    [SerializeField]
    private Animator _armorBarAnimation;

    [SerializeField]
    private GameObject _uiReachTheExit;
    [SerializeField]
    private Animator _uiFadeBlack;
    [SerializeField]
    private GameObject _uiGameComplete;

    [SerializeField]
    private Image _powerEnergyFillImage;
    [SerializeField]
    private GameObject _energyBarFillGlow;
    [SerializeField]
    private Animator _energyBarIconExplAnim;
    [SerializeField]
    private GameObject _energyAttackButton;

    [SerializeField]
    private Image _cyberEnergyFillImage;
    [SerializeField]
    private GameObject _cyberBarFillGlow;
    [SerializeField]
    private Animator _cyberBarIconExplAnim;
    [SerializeField]
    private GameObject _cyberAttackButton;

    [SerializeField]
    private Button _buttonCyberAttack;
    [SerializeField]
    private Image _buttonCyberAttackImage;

    /// <summary>
    /// Bar width at 100 health. The armor frame and bar are scaled from this width.
    /// </summary>
    private float _rectWidthMax = 929f;
    /// <summary>
    /// Ratio of armor bar length to health bar length. It stays 1 until Start finds a positive
    /// ArmorMax.
    /// </summary>
    private float _armorBarScaleFactor = 1f;

    private void OnEnable()
    {
        // Handlers added to GameModel's static events here must be removed in OnDisable, or the
        // events would keep calling this component after it is disabled or destroyed.
        GameModel.OnCollectCoins += UpdateGoldCount;
        GameModel.OnHealthChanged += UpdateHealthBar;
        GameModel.OnHealthbarFlash += FlashHealthBar;
        GameModel.OnGoldFlash += FlashGold;
        GameModel.OnHealthbarFlashDamage += FlashHealthBarDamage;
    }

    private void OnDisable()
    {
        GameModel.OnCollectCoins -= UpdateGoldCount;
        GameModel.OnHealthChanged -= UpdateHealthBar;
        GameModel.OnHealthbarFlash -= FlashHealthBar;
        GameModel.OnGoldFlash -= FlashGold;
        GameModel.OnHealthbarFlashDamage -= FlashHealthBarDamage;
    }

    public void SetEnergyBarGlow(bool active)
    {
        // The glow object and the icon animator are toggled together.
        _energyBarFillGlow.SetActive(active);
        _energyBarIconExplAnim.enabled = active;
    }

    public void SetCyberBarGlow(bool active)
    {
        _cyberBarFillGlow.SetActive(active);
        _cyberBarIconExplAnim.enabled = active;
    }

    // Use this for initialization
    void Start ()
    {
        SetEnergyBarGlow(false);
        SetCyberBarGlow(false);

        // The special attack buttons are shown only when the persisted unlock flags are set.
        _energyAttackButton.SetActive(GameModel.HasEnergyAttack);
        _cyberAttackButton.SetActive(GameModel.HasCyberAttack);

        // The fade object is activated before Play, because an Animator on an inactive object does
        // not run.
        _uiFadeBlack.gameObject.SetActive(true);
        _uiFadeBlack.Play("FadeOutBlack");

        _uiGameComplete.SetActive(false);
        _uiReachTheExit.SetActive(false);
        GameModel.GameUI = this;

        // Takes the first active csPlayerAttack found. If none exists, the buttons get no click
        // listeners.
        var player = FindObjectOfType<csPlayerAttack>();
        if(player != null)
        {
            _buttonAttack.onClick.AddListener(player.RangeAttack);
            _buttonEnergyAttack.onClick.AddListener(player.EnergyAttack);
            _buttonCyberAttack.onClick.AddListener(player.CyberAttack);
        }

        // Both values start at the saved gold so that the counter does not animate up from zero on
        // load.
        _activeGoldCount = GameModel.Gold;
        _finalGoldCount = GameModel.Gold;
        UpdateGoldCount();
        UpdateHealthBar();

        _armorBar.gameObject.SetActive(false);
        _armorFrame.gameObject.SetActive(false);
        var armorMax = GameModel.ArmorMax;
        if (armorMax > 0)
        {
            _armorBar.gameObject.SetActive(true);
            _armorFrame.gameObject.SetActive(true);
            // The factor is ArmorMax times 0.004, with a floor of 0.2. ArmorMax 60 gives 0.24 and
            // a frame width of 222.96. ArmorMax 20 gives 0.08, which is raised to 0.2, giving
            // 185.8.
            _armorBarScaleFactor = armorMax * 0.004f;
            Debug.Log("armorScaleFactor = " + _armorBarScaleFactor);
            if(_armorBarScaleFactor < 0.2f)
            {
                _armorBarScaleFactor = 0.2f;
            }

            _armorFrame.rectTransform.sizeDelta = new Vector2(_rectWidthMax * _armorBarScaleFactor, 150);

            UpdateHealthBar();
        }
    }

    // Update is called once per frame
    void Update ()
    {
        UpdateGoldText();

        // Polled every frame rather than event-driven. GameModel already keeps both values within
        // 0..1.
        _powerEnergyFillImage.fillAmount = GameModel.PowerEnergyFill;
        _cyberEnergyFillImage.fillAmount = GameModel.CyberAttackFill;
    }

    public void ActivateReachTheExitPopup()
    {
        _uiReachTheExit.SetActive(true);
    }

    public bool CanAttackRange
    {
        // Reports the Button component's enabled flag, which SetAttackRangeButtonEnabled toggles.
        get
        {
            return _buttonAttack.enabled;
        }
    }

    public void SetAttackRangeButtonEnabled(bool isActive)
    {
        if (_buttonAttack != null)
        {
            // Disabling the component blocks clicks, and alpha 0.3 dims the icon. This button
            // resets to white, while the energy and cyber versions change only alpha and keep
            // their tint.
            _buttonAttack.enabled = isActive;

            if (isActive)
            {
                _buttonAttackImage.color = new Color( 1,1,1, 1);
            }
            else
            {
                _buttonAttackImage.color = new Color(1, 1, 1, 0.3f);
            }
        }
    }

    public void SetEnergyAttackRangeButtonEnabled(bool isActive)
    {
        if (_buttonEnergyAttack != null)
        {
            _buttonEnergyAttack.enabled = isActive;

            if (isActive)
            {
                _buttonEnergyAttackImage.color = new Color(_buttonEnergyAttackImage.color.r, _buttonEnergyAttackImage.color.g, _buttonEnergyAttackImage.color.b, 1);
            }
            else
            {
                _buttonEnergyAttackImage.color = new Color(_buttonEnergyAttackImage.color.r, _buttonEnergyAttackImage.color.g, _buttonEnergyAttackImage.color.b, 0.3f);
            }
        }
    }

    public void SetCyberAttackRangeButtonEnabled(bool isActive)
    {
        if (_buttonCyberAttack != null)
        {
            _buttonCyberAttack.enabled = isActive;

            if (isActive)
            {
                _buttonCyberAttackImage.color = new Color(_buttonCyberAttackImage.color.r, _buttonCyberAttackImage.color.g, _buttonCyberAttackImage.color.b, 1);
            }
            else
            {
                _buttonCyberAttackImage.color = new Color(_buttonCyberAttackImage.color.r, _buttonCyberAttackImage.color.g, _buttonCyberAttackImage.color.b, 0.3f);
            }
        }
    }

    public void UpdateGoldCount()
    {
        // Only moves the target. UpdateGoldText eases the displayed value toward it over the next
        // frames.
        _finalGoldCount = GameModel.Gold;
    }

    private void UpdateGoldText()
    {
        if(_activeGoldCount < _finalGoldCount)
        {
            // The speed per second is 0.14 plus half the progress ratio, so it speeds up near the
            // end. Active 5 and final 10 give 0.39 per second. Any overshoot, or a drop in gold,
            // is snapped to the target by the branch below.
            _activeGoldCount += Time.deltaTime * (0.14f + ((_activeGoldCount/_finalGoldCount)*0.5f));
        }
        else if(_activeGoldCount >= _finalGoldCount)
        {
            _activeGoldCount = _finalGoldCount;
        }

        // Shown with two decimals plus the localized unit. The font drops from 26 to 17 once the
        // string is longer than 8 characters.
        _goldText.text = _activeGoldCount.ToString("0.00") + " " + Language.Get("KG");
        _goldText.fontSize = 26;
        if(_goldText.text.Length > 8)
        {
            _goldText.fontSize = 17f;
        }
    }

    public void FlashHealthBar()
    {
        // Passing layer 0 and time 0 restarts the clip from the beginning, even if it is already
        // playing.
        _healthBarAnimation.Play("HealthCollectFx", 0, 0);
    }

    public void FlashHealthBarDamage()
    {
        // The damage flash starts only after the current layer-0 state has finished, so repeated
        // hits do not keep restarting it.
        if(!IsHealthBarPlaying())
        {
            _healthBarAnimation.Play("Damage", 0, 0);
        }
    }

    public void FlashGold()
    {
        _goldGlow.Play("GoldGlow", 0, 0);
    }

    public void UpdateHealthBar()
    {        
        // Widths are proportional to the values. Health 50 gives 464.5. Armor 30 of 60 with a
        // factor of 0.24 gives 929 × 0.5 × 0.24 = 111.48.
        _healthBarRect.sizeDelta = new Vector2(_rectWidthMax * (GameModel.Health / 100f), _healthBarRect.rect.height);
        _armorBarRect.sizeDelta = new Vector2(_rectWidthMax * (GameModel.Armor / GameModel.ArmorMax) * _armorBarScaleFactor, _armorBarRect.rect.height);
    }    

    private bool IsHealthBarPlaying()
    {
        // A normalizedTime below 1 means the current state has not completed its first pass.
        return _healthBarAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime < 1;
    }

    private bool IsArmorBarPlaying()
    {
        // Same check as IsHealthBarPlaying, applied to the armor bar animator.
        return _armorBarAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime < 1;
    }

    public void StartFadeBlack()
    {
        // The object is reactivated before Play because Start may have left it inactive after the
        // initial fade-out.
        _uiFadeBlack.gameObject.SetActive(true);
        _uiFadeBlack.Play("FadeBlack");
    }

    public void StartGameComplete()
    {
        _uiGameComplete.SetActive(true);
    }
}
