/*
 * Tests of the in-game HUD and of the screen switcher. The HUD tests cover the gold readout and
 * its count-up, the health and armor bar widths, and the attack buttons with their energy meters.
 * Each test equips items or sets GameModel values, builds a scene holding a wired GameUI,
 * activates it, and reads private fields back through Get and On. The GameUIManager test checks
 * that only one screen is active at a time.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The HUD.</summary>
public partial class RunTests
{
    /// <summary>
    /// Wire gives the HUD new child objects for each unset serialized reference, so the tests can
    /// look them up by field name.
    /// </summary>
    static GameUI Hud(GameObject root)
    {
        return Wire(Build("HUD", root).AddComponent<GameUI>());
    }

    [Fact]
    public void HudCountsGoldUpToTheSavedGoldAndSizesTheBars()
    {
        GameModel.Gold = 123f;
        Equip(CharacterCustomizationTypes.Helmet, 4);
        Equip(CharacterCustomizationTypes.Arms, 1);
        GameObject root = Scene();
        GameUI hud = Hud(root);
        Go(root);
        TextMeshProUGUI gold = Get<TextMeshProUGUI>(hud, "_goldText");
        RectTransform healthBar = Get<RectTransform>(hud, "_healthBarRect"), armorBar = Get<RectTransform>(hud, "_armorBarRect");
        // Gold is shown with two decimals and a kg suffix.
        Assert.Equal(("123.00 kg", 17f), (gold.text, gold.fontSize));
        // With this helmet and these arms, the armor bar is 371.6 wide, which is 0.4 of the 929
        // health bar, and the armor frame matches it.
        Assert.Equal(929f, healthBar.sizeDelta.x);
        Assert.Equal(371.6f, armorBar.sizeDelta.x, 2);
        Assert.Equal(371.6f, Get<Image>(hud, "_armorFrame").rectTransform.sizeDelta.x, 2);

        // After coins are collected the readout counts up rather than jumping: one frame moves it
        // from 123.00 to 123.01, and a further second brings it to 123.50.
        GameModel.Gold = 123.5f;
        GameModel.OnCollectCoinsInvoke();
        Engine.Frame();
        Assert.Equal("123.01 kg", gold.text);
        Engine.Run(1f);
        Assert.Equal("123.50 kg", gold.text);

        GameModel.PlayerHealth.PlayerHealth(40);
        // 297.28 is 80% of 371.6, and the hit also starts the health bar's Damage animation.
        Assert.Equal(297.28f, armorBar.sizeDelta.x, 2);
        Assert.True(Get<Animator>(hud, "_healthBarAnimation").GetCurrentAnimatorStateInfo(0).IsName("Damage"));
        GameModel.PlayerHealth.PlayerHealth(200);
        GameModel.PlayerHealth.PlayerHealth(50);
        // The two further hits empty the armor and leave the health bar at 464.5, half of 929.
        Assert.Equal((464.5f, 0f), (healthBar.sizeDelta.x, armorBar.sizeDelta.x));
    }

    [Fact]
    public void ArmorBarIsHiddenWithoutArmorAndNeverShorterThanAFifth()
    {
        GameObject root = Scene();
        GameUI hud = Hud(root);
        Go(root);
        Assert.False(On(hud, "_armorBar") || On(hud, "_armorFrame"));
        // The first scene is destroyed, and a frame passes before a second scene is built with
        // armor.
        UnityEngine.Object.Destroy(root);
        Engine.Frame();

        Equip(CharacterCustomizationTypes.Legs, 1);
        root = Scene();
        hud = Hud(root);
        Go(root);
        Assert.True(On(hud, "_armorBar"));
        // 185.8 is one fifth of the 929 health bar.
        Assert.Equal(185.8f, Get<Image>(hud, "_armorFrame").rectTransform.sizeDelta.x, 2);
    }

    [Fact]
    public void AttackButtonsCallThePlayersAttacksAndEachSwitchesItsOwnButton()
    {
        GameModel.HasEnergyAttack = true;
        GameObject root = Scene();
        GameUI hud = Hud(root);
        Go(root);
        // HasEnergyAttack shows the energy button, while the cyber button stays hidden.
        Assert.True(On(hud, "_energyAttackButton") && !On(hud, "_cyberAttackButton"));
        Button attack = Get<Button>(hud, "_buttonAttack"), energy = Get<Button>(hud, "_buttonEnergyAttack"), cyber = Get<Button>(hud, "_buttonCyberAttack");
        GameModel.FillPowerEnergy(1f);
        GameModel.FillCyberEnergy(0.5f);
        Engine.Frame();
        Assert.Equal((1f, 0.5f), (Get<Image>(hud, "_powerEnergyFillImage").fillAmount, Get<Image>(hud, "_cyberEnergyFillImage").fillAmount));

        // Topping cyber up to 1 leaves both meters full, so each click below fires its attack and
        // drains its meter.
        GameModel.FillCyberEnergy(0.5f);
        attack.onClick.Invoke();
        energy.onClick.Invoke();
        cyber.onClick.Invoke();
        Assert.True(GameModel.PlayerAttacking);
        Assert.Equal((0f, 0f), (GameModel.PowerEnergyFill, GameModel.CyberAttackFill));

        string[] images = { "_buttonAttackImage", "_buttonEnergyAttackImage", "_buttonCyberAttackImage" };
        string Shown()
        {
            return string.Join(",", new[] { attack, energy, cyber }.Select((b, i) => (b.enabled ? "on " : "off ") + Get<Image>(hud, images[i]).color.a));
        }
        hud.SetEnergyAttackRangeButtonEnabled(false);
        // A disabled button turns off, and its image alpha drops to 0.3.
        Assert.Equal("on 1,off 0.3,on 1", Shown());
        hud.SetCyberAttackRangeButtonEnabled(false);
        Assert.Equal("on 1,off 0.3,off 0.3", Shown());
        // Disabling the main attack clears CanAttackRange. Re-enabling the other two turns them
        // back on, while the main button stays off.
        hud.SetAttackRangeButtonEnabled(false);
        Assert.False(hud.CanAttackRange);
        hud.SetEnergyAttackRangeButtonEnabled(true);
        hud.SetCyberAttackRangeButtonEnabled(true);
        Assert.Equal("off 0.3,on 1,on 1", Shown());
    }

    [Fact]
    public void GameUIManagerShowsOneScreenAtATime()
    {
        GameObject root = Scene();
        GameUIManager manager = Wire(Build("UI", root).AddComponent<GameUIManager>());
        Go(root);
        string[] screens = { "_gameUI", "_gamePausedUI", "_missionCompleteUI", "_youDiedUI", "_uiGameComplete" };
        Action[] show = { manager.SetGameUI, manager.SetGamePausedUI, manager.SetMissionCompleteUI, manager.SetYouDiedUI, manager.SetGameCompleteUI };
        string Shown()
        {
            return string.Concat(screens.Select(s => On(manager, s) ? "1" : "0"));
        }
        // The complete screen is switched off by hand, so the start state reads as only the game
        // UI shown.
        Get<GameObject>(manager, "_uiGameComplete").SetActive(false);
        Assert.Equal("10000", Shown());
        for (int i = 1; i < 5; i++)
        {
            show[i]();
            // Insert puts the single 1 at index i, so i = 2 gives "00100".
            Assert.Equal("0000".Insert(i, "1"), Shown());
        }
    }
}
