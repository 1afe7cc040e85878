/*
 * Tests of objective tracking in a run. They cover the ObjectiveIcon tracker for each kind of
 * objective, the LocationObjectivesInGame panel with its stars, the ObjectivesPopup and
 * SetMaterialIfMission. Tracker chooses a location and objective from LocationMissionRegistry,
 * starts the game and builds a wired icon, then runs a frame so the icon reads GameModel. Shown
 * then reads the icon's text and checkmark. Each later change to GameModel needs one more frame
 * before the icon reflects it.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Objective trackers, the objectives panel, the start popup and mission materials.</summary>
public partial class RunTests
{
    /// <summary>
    /// The location and objective are set, and StartGame is called, before the icon exists, so the
    /// icon's first frame already sees that objective.
    /// </summary>
    static ObjectiveIcon Tracker(int zone, int location, int objective)
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(zone, location);
        GameModel.ActiveObjectiveIndex = objective;
        GameModel.StartGame();
        ObjectiveIcon icon = Wire(Build("ObjectiveIcon").AddComponent<ObjectiveIcon>());
        Engine.Frame();
        return icon;
    }

    /// <summary>
    /// Returns the tracker's text together with whether its checkmark object is active.
    /// </summary>
    static (string, bool) Shown(ObjectiveIcon icon)
    {
        return (Text(icon, "_objectiveText"), On(icon, "_checkmark"));
    }

    static string Text(object target, string field)
    {
        return Get<TextMeshProUGUI>(target, field).text;
    }

    [Fact]
    public void CountedAndGoldTrackersShowProgressAndCheckAtTheTarget()
    {
        // Zone 0, location 0, objective 0 is a Ronin kill count with a target of 30, and it uses
        // the KillEnemyRonin icon sprite.
        ObjectiveIcon kills = Tracker(0, 0, 0);
        Assert.Equal("ObjectiveIcons/KillEnemyRonin", Get<Image>(kills, "_objectiveIcon").sprite.name);
        Assert.Equal(("0/30", false), Shown(kills));
        GameModel.KilledEnemiesCount[EnemyTypes.EnemyRonin] = 30;
        Engine.Frame();
        Assert.Equal(("30/30", true), Shown(kills));

        // Location 9's first objective counts destroyed dumpsters up to 6.
        ObjectiveIcon dumpsters = Tracker(0, 9, 0);
        Assert.Equal(("0/6", false), Shown(dumpsters));
        GameModel.IncreaseDestroyedItemCount(RoadItemTypes.Dumpster, 6);
        Engine.Frame();
        Assert.Equal(("6/6", true), Shown(dumpsters));

        // The gold tracker's icon is scaled to 0.55. Progress is shown with at most two decimals,
        // so 0.123 becomes 0.12, and the target shows as 0.3 without trailing zeros.
        ObjectiveIcon gold = Tracker(0, 0, 2);
        Assert.Equal(0.55f, Get<Image>(gold, "_objectiveIcon").rectTransform.localScale.x);
        GameModel.CollectedGoldInGame = 0.123f;
        Engine.Frame();
        Assert.Equal(("0.12/0.3", false), Shown(gold));
        GameModel.CollectedGoldInGame = 0.3f;
        Engine.Frame();
        Assert.Equal(("0.3/0.3", true), Shown(gold));
    }

    [Fact]
    public void TimeTrackerFailsAtTheLimitAndKittenTrackerStaysDone()
    {
        // The time objective counts down from 01:30. At 75.4 s elapsed, 14.6 s remain and show as
        // 00:15. At 90 s it shows 00:00, marked with the failed sprite.
        ObjectiveIcon time = Tracker(0, 4, 0);
        Assert.Equal(("01:30", false), Shown(time));
        GameModel.GameTime = 75.4f;
        Engine.Frame();
        Assert.Equal(("00:15", false), Shown(time));
        GameModel.GameTime = 90f;
        Engine.Frame();
        Assert.Equal(("00:00", true), Shown(time));
        Assert.Same(Get<Sprite>(time, "_failedMark"), Get<Image>(time, "_checkmark").sprite);
        // A failed time objective stays failed even if GameTime drops back.
        GameModel.GameTime = 10f;
        Engine.Frame();
        Assert.Equal(("00:00", true), Shown(time));

        ObjectiveIcon kittens = Tracker(0, 8, 0);
        Assert.Equal(("0/5", false), Shown(kittens));
        GameModel.SavedKittens = 5;
        Engine.Frame();
        // Dropping the kitten count back to 0 does not undo completion. The done tracker keeps a
        // null checkmark sprite, unlike the failed one.
        GameModel.SavedKittens = 0;
        Engine.Frame();
        Assert.Equal(("5/5", true), Shown(kittens));
        Assert.Null(Get<Image>(kittens, "_checkmark").sprite);
    }

    [Fact]
    public void ObjectivesPanelListsAllInOldUIAndNewCompletionsOnceInNewUI()
    {
        LocationInfo location = GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        GameModel.ActiveObjectiveIndex = 0;
        string[] texts = location.MissionObjectivesList.Select(LocationMissionRegistry.GetObjectiveText).ToArray();
        // Objective 1 is complete before the panel first opens, which shows as the filled middle
        // star.
        location.SetObjectiveComplete(1);
        GameObject panel = Build("ObjectivesPanel");
        panel.SetActive(false);
        LocationObjectivesInGame objectives = Wire(panel.AddComponent<LocationObjectivesInGame>());
        Sprite on = Get<Sprite>(objectives, "_starOn");
        Image[] stars = Get<Image[]>(objectives, "_stars");
        string Stars()
        {
            return string.Concat(stars.Select(s => !s.gameObject.activeSelf ? "-" : s.sprite == on ? "*" : "o"));
        }
        panel.SetActive(true);
        // In the old UI the panel lists every objective's text, one per line.
        Assert.Equal(string.Join(Environment.NewLine, texts), Text(objectives, "_objectivesText"));
        Assert.Equal("o*o", Stars());

        // Under NewUI, objective 1 was already marked shown. Its text is left out, though its star
        // still shows filled. Objective 2, newly completed, is listed once and its star is hidden.
        GameModel.NewUI = true;
        location.SetObjectiveComplete(2);
        GameModel.SetObjectiveCompleteShown(0, 0, 1);
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(texts[0] + Environment.NewLine + texts[2] + Environment.NewLine, Text(objectives, "_objectivesText"));
        Assert.Equal("o*-", Stars());
        // The next opening drops objective 2's text as well and hides star 1, leaving only
        // objective 0, which is still open.
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(texts[0] + Environment.NewLine, Text(objectives, "_objectivesText"));
        Assert.Equal("o--", Stars());
    }

    [Fact]
    public void StartPopupAndMissionMaterialsFollowTheCurrentObjective()
    {
        GameModel.LocationInfo = LocationMissionRegistry.GetLocationInfo(0, 0);
        GameModel.ActiveObjectiveIndex = 2;
        var icon = new Sprite();
        // The popup for a gold objective should show this registered sprite.
        Resources.Register("ObjectiveIcons/CollectGold", icon);
        GameObject root = Build("UI");
        root.SetActive(false);
        ObjectivesPopup popup = Wire(Build("Popup", root).AddComponent<ObjectivesPopup>());
        // The popup starts hidden, so the first assertion shows that starting the UI opens it.
        Get<GameObject>(popup, "_popup").SetActive(false);
        SetMaterialIfMission gold = Wire(Build("GoldSign", root).AddComponent<SetMaterialIfMission>());
        Set(gold, "_objective", MissionObjectiveTypes.CollectGold);
        SetMaterialIfMission hay = Wire(Build("HaySign", root).AddComponent<SetMaterialIfMission>());
        Set(hay, "_objective", MissionObjectiveTypes.DestroyHay);
        Go(root);

        Assert.True(On(popup, "_popup"));
        Assert.Equal("Collect 0.3 kg of Gold", Text(popup, "_objectiveText"));
        Assert.Same(icon, Get<Image>(popup, "_objectiveIcon").sprite);
        // Only the sign whose objective matches the active one, gold, puts _materialToSet on its
        // renderers. The hay sign's renderers keep a null material.
        Assert.All(Get<Renderer[]>(gold, "_renderers"), r => Assert.Same(Get<Material>(gold, "_materialToSet"), r.material));
        Assert.All(Get<Renderer[]>(hay, "_renderers"), r => Assert.Null(r.material));
    }
}
