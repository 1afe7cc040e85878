/*
 * Runs a first-time shop tutorial as a small state machine: Update calls whichever step method
 * _action holds each frame. When the tutorial is unfinished, Start resets the helmet selection,
 * hides the back and fight buttons, tops up gold, hides the customization UI and starts the
 * fade-in step. The fade-in then shows the select-helmet overlay. The two click handlers move
 * through the buy and fight overlays, and buying marks the tutorial finished.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Action = System.Action;

public class CharacterCustomizationTutorial : MonoBehaviour
{
    /// <summary>
    /// The current step, invoked every frame by Update; Start assigns it on both branches.
    /// </summary>
    [SerializeField] private Action _action;
    [SerializeField] private GameObject _buttonBack;
    [SerializeField] private GameObject _buttonFight;
    [SerializeField] private CanvasGroup _customizationCanvasGroup;
    [SerializeField] private GameObject _tutorialOverlayBlockInteraction;
    [SerializeField] private GameObject _tutorialOverlaySelectHelmet;
    [SerializeField] private GameObject _tutorialOverlayBuyHelmet;
    [SerializeField] private GameObject _tutorialOverlayFight;
    [SerializeField] private CharacterCustomizationButton _customizationHelmet;

    private void Start()
    {
        if (!GameModel.ShopTutorialFinished)
        {
            // Helmet 1 is made unpurchased so the tutorial's buy step has something to buy.
            CharacterCustomizationRegistry.SetItemNotPurchased(CharacterCustomizationTypes.Helmet, 1);
            _customizationHelmet.SetIndex(0);
            CharacterCustomizationRegistry.SetActiveItemIndex(CharacterCustomizationTypes.Helmet, 0);
            Invoke(nameof(RefreshCharacter), 0.01f);

            _buttonBack.SetActive(false);
            _buttonFight.SetActive(false);

            float price = CharacterCustomizationRegistry.GetItemInfo(CharacterCustomizationTypes.Helmet, 1).Price;
            // Random.value lies in [0, 1], so a helmet costing 50 with 20 gold leaves the player
            // with 50 to 60 gold.
            if (GameModel.Gold < price)
            {
                GameModel.Gold = price + UnityEngine.Random.value * 10;
            }

            _customizationCanvasGroup.alpha = 0;
            _action = ActionTutorialFadeIn;

            DisableTutorialOverlays();
            _tutorialOverlayBlockInteraction.SetActive(true);
        }
        else
        {
            DisableTutorialOverlays();

            _action = NoAction;
        }
    }

    private void RefreshCharacter()
    {
        CharacterCustomizationController.Instance.characterCustomizationVisuals.Refresh();
    }

    private void Update()
    {
        _action?.Invoke();
    }

    private void NoAction()
    {
    }

    private void ActionTutorialFadeIn()
    {
        // Alpha stays at 0 for the first second of the level, then rises by 0.5 per second, so the
        // fade takes about two more seconds.
        if (Time.timeSinceLevelLoad > 1)
        {
            _customizationCanvasGroup.alpha += Time.deltaTime * 0.5f;
        }

        if (_customizationCanvasGroup.alpha >= 1.0f)
        {
            _action = ActionTutorialSelectHelmet;

            DisableTutorialOverlays();
            _tutorialOverlaySelectHelmet.SetActive(true);
        }
    }

    private void ActionTutorialSelectHelmet()
    {
    }

    /// <summary>
    /// Each step calls this before showing its own overlay, so only one overlay is visible at a
    /// time.
    /// </summary>
    private void DisableTutorialOverlays()
    {
        _tutorialOverlayBlockInteraction.SetActive(false);
        _tutorialOverlaySelectHelmet.SetActive(false);
        _tutorialOverlayBuyHelmet.SetActive(false);
        _tutorialOverlayFight.SetActive(false);
    }

    /// <summary>
    /// Neither click handler checks the current step; each swaps overlays whenever it is called.
    /// </summary>
    public void OnClickSelectNextHelmet()
    {
        DisableTutorialOverlays();

        _customizationHelmet.OnButtonNext();
        _tutorialOverlayBuyHelmet.SetActive(true);
    }

    private void ActionTutorialBuyHelmet()
    {
    }

    public void OnClickBuyHelmet()
    {
        DisableTutorialOverlays();

        _customizationHelmet.OnButtonBuy();

        _tutorialOverlayFight.SetActive(true);

        _buttonFight.SetActive(true);

        // Because the flag is now set, the next Start takes the else branch and skips the
        // tutorial.
        GameModel.ShopTutorialFinished = true;
    }
}
