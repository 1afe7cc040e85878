/*
 * Drives one customization slot's browse and buy panel. The button steps through that slot's items
 * and mirrors the browsed index into CharacterCustomizationRegistry. It shows exactly one of the
 * activate, activated or buy objects, then buys or equips the browsed item through the registry
 * and the controller singleton.
 */
using TMPro;
using UnityEngine;

public class CharacterCustomizationButton : MonoBehaviour
{
    [SerializeField] private CharacterCustomizationTypes _type;
    [SerializeField] private GameObject _buttonActivate;
    [SerializeField] private GameObject _buttonActivated;
    [SerializeField] private GameObject _buttonBuy;
    [SerializeField] private TextMeshProUGUI _percent;
    [SerializeField] private TextMeshProUGUI _price;

    /// <summary>
    /// Item being browsed; it can differ from the equipped item stored in the registry.
    /// </summary>
    private int _selectedItemIndex;
    private int _itemsCount;
    private CharacterCustomizationItemInfo _itemInfo;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Must run before the button handlers, since it fills _itemsCount and _itemInfo; the
    /// controller calls it on each button during its Start.
    /// </summary>
    public void Init()
    {
        LoadItemInfo();
        RefreshButtonVisuals();
    }

    private void LoadItemInfo()
    {
        // Browsing starts on the currently equipped item.
        _selectedItemIndex = CharacterCustomizationRegistry.GetActiveItemIndex(_type);
        _itemsCount = CharacterCustomizationRegistry.GetItemCount(_type);
    }

    private void RefreshButtonVisuals()
    {
        // Cached so OnButtonBuy charges the price of the item on screen.
        _itemInfo = CharacterCustomizationRegistry.GetItemInfo(_type, _selectedItemIndex);
        _price.text = _itemInfo.Price + " " + Language.Get("KG");
        // The level label is index times 20, so index 3 reads "LVL  60"; the item's Percent value
        // is not used here.
        _percent.text = Language.Get("LVL") + "  " + _selectedItemIndex*20;

        bool isActive = CharacterCustomizationRegistry.GetActiveItemIndex(_type) == _selectedItemIndex;
        bool isPurchased = CharacterCustomizationRegistry.GetIsItemPurchased(_type, _selectedItemIndex);
        Debug.Log(_selectedItemIndex + " isPurchased = " + isPurchased);

        // All three are hidden first, so only the branch below decides which one shows.
        _buttonActivate.SetActive(false);
        _buttonActivated.SetActive(false);
        _buttonBuy.SetActive(false);


        // Equipped wins over purchased, which wins over buy; an equipped item never shows the buy
        // button.
        if (isActive)
        {
            _buttonActivated.SetActive(true);
        }
        else if (isPurchased)
        {
            _buttonActivate.SetActive(true);
        }
        else
        {
            _buttonBuy.SetActive(true);
        }
    }

    public void OnButtonNext()
    {
        _selectedItemIndex++;
        // Wraps forward; with the five helmet items, index 4 steps to 0.
        if (_selectedItemIndex > (_itemsCount - 1))
        {
            _selectedItemIndex = 0;
        }
        // Records the browsed index in the registry before the visuals refresh, without equipping
        // it.
        CharacterCustomizationRegistry.SetMenuSelectedIndex(_type, _selectedItemIndex);
        CharacterCustomizationController.Instance.characterCustomizationVisuals.Refresh();
        RefreshButtonVisuals();
        CharacterCustomizationController.Instance.PlayButtonSound();
    }

    public void OnButtonPrevious()
    {
        _selectedItemIndex--;
        if (_selectedItemIndex < 0)
        {
            // Wraps backward; index 0 steps to the last item.
            _selectedItemIndex = _itemsCount - 1;
        }
        CharacterCustomizationRegistry.SetMenuSelectedIndex(_type, _selectedItemIndex);
        CharacterCustomizationController.Instance.characterCustomizationVisuals.Refresh();
        RefreshButtonVisuals();
        CharacterCustomizationController.Instance.PlayButtonSound();
    }

    /// <summary>
    /// Unlike the next and previous handlers, this does not update the registry's menu selection.
    /// </summary>
    public void SetIndex(int index)
    {
        _selectedItemIndex = index;
        RefreshButtonVisuals();
    }

    public void OnButtonBuy()
    {
        float cost = _itemInfo.Price;
        Debug.Log("cost = " + cost);
        // Gold is compared as a float, so a balance exactly equal to the price is enough.
        if (GameModel.Gold >= cost)
        {
            GameModel.Gold -= cost;
            CharacterCustomizationRegistry.PurchaseItem(_type, _selectedItemIndex);

            // The event text reuses the level label, such as "Purchased Sword LVL  40".
            AnalyticsIntegration.LogEvent("Purchased " +_type + " "+_percent.text);

            CharacterCustomizationController.Instance.RefreshGold();
            CharacterCustomizationController.Instance.ShowUpgradeLight();
            // A purchase equips the item at once; OnButtonActivate already refreshes the visuals
            // and the button.
            OnButtonActivate();
            RefreshButtonVisuals();
        }
        else
        {
            NotificationWindow.Instance.ShowNotification("Not enough gold :(");
        }
    }

    public void OnButtonActivate()
    {
        CharacterCustomizationRegistry.SetActiveItemIndex(_type, _selectedItemIndex);
        CharacterCustomizationController.Instance.characterCustomizationVisuals.Refresh();
        RefreshButtonVisuals();
    }
}
