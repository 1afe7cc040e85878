/*
 * Shows the current mission objective in the HUD. Start caches the objective from
 * GameModel.LocationInfo, loads an icon sprite named after the objective type from Resources, and
 * stores one update method for that type in a single delegate. LateUpdate then runs that delegate
 * every frame. Most of these methods write a "count/target" string and show the checkmark while
 * the matching GameModel counter meets the target. The timer, kitten and chicken methods instead
 * end in SetActionFinished, which shows the checkmark and swaps the delegate for an empty method,
 * freezing the display; the objective must be set in GameModel before Start runs.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Behaviour is fixed once in Start, and all per-frame work goes through _action. Supporting
/// another objective type takes a branch in Start plus an update method in this class.
/// </summary>
public class ObjectiveIcon : MonoBehaviour
{
	/// <summary>
	/// Receives the sprite loaded for the objective type. For the gold and orb objectives its
	/// RectTransform is also scaled down.
	/// </summary>
	[SerializeField]
	private Image _objectiveIcon;

	/// <summary>
	/// Rewritten by the active update method every frame, including its font size, so values set in
	/// the scene only last until the first LateUpdate.
	/// </summary>
	[SerializeField]
	private TextMeshProUGUI _objectiveText;

	/// <summary>
	/// Chosen in Start. It stays null for an objective type that no branch matches; LateUpdate then
	/// does nothing and the text keeps its scene value.
	/// </summary>
	private Action _action;

	/// <summary>
	/// Read once in Start, so a later reassignment of
	/// GameModel.LocationInfo.CurrentMissionObjective is not picked up by this component.
	/// </summary>
	private MissionObjective _objective;

	/// <summary>
	/// Doubles as completion and failure mark. The update methods drive its active state, and
	/// SetActionFinished may swap its sprite for _failedMark.
	/// </summary>
	[SerializeField]
	private Image _checkmark;

	/// <summary>
	/// Put on _checkmark only when an objective ends in failure. A success leaves the checkmark
	/// with the sprite it already had.
	/// </summary>
	[SerializeField]
	private Sprite _failedMark;

	/// <summary>
	/// Runs once before the first LateUpdate. Besides choosing the delegate, most branches hide the
	/// checkmark so that it starts off until the target is met. The CollectGold, CollectOrbs,
	/// KillWhiteZombies and CollectSupplies branches leave it as set in the scene, and their update
	/// methods set its state on the first frame anyway.
	/// </summary>
	private void Start()
	{
		// If no objective has been set in GameModel before this component starts, the next line
		// throws NullReferenceException.
		_objective = GameModel.LocationInfo.CurrentMissionObjective;
		// The path uses the enum member name: a CollectGold objective loads
		// ObjectiveIcons/CollectGold, so each icon asset has to be named exactly after its enum
		// value.
		string spritePath = "ObjectiveIcons/" + _objective.ObjectiveType.ToString();
		Debug.Log(spritePath);
		// Resources.Load returns null when no asset exists at that path, so a missing icon leaves
		// the Image without a sprite rather than throwing.
		_objectiveIcon.sprite = Resources.Load<Sprite>(spritePath);
		// Each branch compares against one enum value, and a type absent from the chain gets no
		// delegate. SaveChickens and SavePigs share a branch and therefore the same handler.
		if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyRonin)
		{
			_action = UpdateActionKillRonin;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyHay)
		{
			_action = UpdateActionDestroyHay;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.FinishWithHealth)
		{
			_action = UpdateActionFinishWithHealth;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.CollectGold)
		{
			_action = UpdateActionCollectGold;
			// The gold icon is shrunk to 55% on all three axes. Unlike most branches, the
			// checkmark is not hidden here.
			_objectiveIcon.GetComponent<RectTransform>().localScale = new Vector3(0.55f, 0.55f, 0.55f);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.SaveKittens)
		{
			_action = UpdateActionSaveKittens;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.SaveChickens || _objective.ObjectiveType == MissionObjectiveTypes.SavePigs)
		{
			_action = UpdateActionSaveChickens;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyIkkoIkki)
		{
			_action = UpdateActionKillIkkoIkki;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyAshigaru)
		{
			_action = UpdateActionKillAshigaru;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.TravelDistance)
		{
			_action = UpdateActionTravelDistance;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillWhiteStickmen)
		{
			_action = UpdateActionKillWhiteStickmen;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.CollectOrbs)
		{
			_action = UpdateActionCollectOrbs;
			_objectiveIcon.GetComponent<RectTransform>().localScale = new Vector3(0.55f, 0.55f, 0.55f);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyTrees)
		{
			_action = UpdateActionDestroyTrees;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyFlags)
		{
			_action = UpdateActionDestroyFlags;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyEvilPillars)
		{
			_action = UpdateActionDestroyEvilPillars;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillWhiteZombies)
		{
			// No hide call here, because UpdateActionKillWhiteZombies sets the checkmark's state
			// itself on its first run.
			_action = UpdateActionKillWhiteZombies;
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillBossWhite)
		{
			_action = UpdateActionKillEnemyBossWhite;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.FinishInTime)
		{
			_action = UpdateActionFinishInTime;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillBossRed)
		{
			_action = UpdateActionKillEnemyBossRed;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillBlueStickmen)
		{
			_action = UpdateActionKillBlueStickmen;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillBossBlue)
		{
			_action = UpdateActionKillEnemyBossBlue;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillSailorStickmen)
		{
			_action = UpdateActionKillSailorStickmen;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyNinjaBoats)
		{
			_action = UpdateActionDestroyNinjaBoats;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEgypt1)
		{
			_action = UpdateActionKillEgypt1;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.FixTurrets)
		{
			_action = UpdateActionFixTurrets;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.CollectSupplies)
		{
			_action = UpdateActionCollectSupplies;
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEgypt2)
		{
			_action = UpdateActionKillEgypt2;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEgypt3)
		{
			_action = UpdateActionKillEgypt3;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillSingularities)
		{
			_action = UpdateActionKillSingularities;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyColumns)
		{
			_action = UpdateActionDestroyColumns;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyDemonKun)
		{
			_action = UpdateActionKillDemonKun;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillDungenoSamas)
		{
			_action = UpdateActionKillDungenoSamas;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyMutantSpider)
		{
			_action = UpdateActionKillEnemyMutantSpiders;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillStickmanApocRaiderBoss)
		{
			_action = UpdateActionKillStickmanApocRaiderBoss;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillEnemyStickmanApocRaiders)
		{
			_action = UpdateActionKillEnemyStickmanApocRaiders;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyAlienSpheres)
		{
			// The DestroyAlienSpheres objective is routed to UpdateActionKillAlienSpheres, which
			// reads GameModel.DestroyedAlienSpheres.
			_action = UpdateActionKillAlienSpheres;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyAlienTurrets)
		{
			_action = UpdateActionDestroyAlienTurrets;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillBossSailor)
		{
			_action = UpdateActionKillEnemyBossSailor;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.DestroyDumpsters)
		{
			_action = UpdateActionDestroyDumpsters;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillYellowStickmen)
		{
			_action = UpdateActionKillYellowStickmen;
			_checkmark.gameObject.SetActive(false);
		}
		else if (_objective.ObjectiveType == MissionObjectiveTypes.KillSpikyZombies)
		{
			_action = UpdateActionKillSpikyZombies;
			_checkmark.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Unity calls LateUpdate after every Update of the frame, so counters raised by gameplay in
	/// Update show on the same frame. Because the delegate runs every frame, text and checkmark are
	/// recomputed continuously rather than only when a value changes.
	/// </summary>
	private void LateUpdate()
	{
		if (_action != null)
		{
			// SetActionFinished can replace the delegate from inside this call. The replacement
			// runs from the next frame on.
			_action();
		}
	}

	/// <summary>
	/// Counter pattern followed by the kill and destroy methods below. The text is "count/target"
	/// against the integer CounterInt at font size 31.1, and the checkmark is recomputed each
	/// frame: 12 kills against a target of 10 give "12/10" with the checkmark on, and it would turn
	/// off again if the count fell below 10.
	/// </summary>
	private void UpdateActionKillEnemyStickmen()
	{
		// Concatenation calls ToString on both numbers, building a new string on every frame.
		_objectiveText.text = GameModel.KilledEnemyStickmen + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemyStickmen >= _objective.CounterInt);
	}

	/// <summary>
	/// Reads a dedicated GameModel field rather than the keyed KilledEnemiesCount collection used
	/// further down.
	/// </summary>
	private void UpdateActionKillWhiteZombies()
	{
		_objectiveText.text = GameModel.KilledWhiteZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledWhiteZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillDemonZombies()
	{
		_objectiveText.text = GameModel.KilledDemonZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledDemonZombies >= _objective.CounterInt);
	}

	/// <summary>
	/// Shows the required health percentage and the current GameModel.Health on two lines. A target
	/// of 50 with health 73 gives "Finish with &gt; 50% Health", then "(now = 73)". It never
	/// touches the checkmark, which Start hid, and never calls SetActionFinished.
	/// </summary>
	private void UpdateActionFinishWithHealth()
	{
		_objectiveText.text = "Finish with > " + _objective.CounterInt + "% Health" + Environment.NewLine + "(now = " + GameModel.Health + ")";
		_objectiveText.fontSize = 15f;
	}

	/// <summary>
	/// Gold is shown rounded to two decimals while the target CounterFloat is printed unrounded, so
	/// 12.3456 of 20 reads "12.35/20". The checkmark compares the unrounded amount, so 19.996 reads
	/// "20/20" yet stays unchecked.
	/// </summary>
	private void UpdateActionCollectGold()
	{
		_objectiveText.text = Math.Round(GameModel.CollectedGoldInGame, 2) + "/" + _objective.CounterFloat;
		_objectiveText.fontSize = 20f;
		_checkmark.gameObject.SetActive(GameModel.CollectedGoldInGame >= _objective.CounterFloat);
	}

	/// <summary>
	/// Same rounding and comparison as the gold method, applied to GameModel.CollectedOrbs.
	/// </summary>
	private void UpdateActionCollectOrbs()
	{
		_objectiveText.text = Math.Round(GameModel.CollectedOrbs, 2) + "/" + _objective.CounterFloat;
		_objectiveText.fontSize = 20f;
		_checkmark.gameObject.SetActive(GameModel.CollectedOrbs >= _objective.CounterFloat);
	}

	/// <summary>
	/// Integer crate count against CounterInt, drawn at the smaller font size 20 used by the
	/// collect and save objectives.
	/// </summary>
	private void UpdateActionCollectSupplies()
	{
		_objectiveText.text = GameModel.CollectedSupplyCrates + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 20f;
		_checkmark.gameObject.SetActive(GameModel.CollectedSupplyCrates >= _objective.CounterInt);
	}

	/// <summary>
	/// Counts down from CounterInt seconds of GameModel.GameTime. With a target of 120 and GameTime
	/// 45.4, the difference 74.6 rounds to 75 and is shown as "01:15".
	/// </summary>
	private void UpdateActionFinishInTime()
	{
		// Math.Round rounds halves to even by default, so 74.5 seconds left shows as 74 and 75.5
		// as 76.
		int secondsLeft = (int)Math.Round(_objective.CounterInt - GameModel.GameTime);
		// Minutes come from integer division and seconds from the remainder, each padded to two
		// digits by the "00" format.
		_objectiveText.text = (secondsLeft / 60).ToString("00") + ":" + (secondsLeft % 60).ToString("00");
		_objectiveText.fontSize = 30f;
		// The failure check runs after the text update, so the frame that reaches the limit still
		// writes its time before the delegate is swapped. The check uses the raw GameTime, not the
		// rounded seconds.
		if (GameModel.GameTime >= _objective.CounterInt)
		{
			SetActionFinished(success: false);
		}
	}

	/// <summary>
	/// One-way transition. Afterwards the delegate is the empty UpdateActionFinished and nothing
	/// else assigns _action, so text, font and checkmark keep their last values. A success call
	/// leaves the checkmark sprite untouched.
	/// </summary>
	private void SetActionFinished(bool success)
	{
		if (!success)
		{
			_checkmark.sprite = _failedMark;
		}
		_checkmark.gameObject.SetActive(true);
		// Swapping the delegate is what stops the per-frame updates. Without it, the timer method
		// would keep running and would call this method again on every later frame.
		_action = UpdateActionFinished;
	}

	/// <summary>
	/// Unlike the counter methods, reaching the target latches. SetActionFinished freezes the
	/// display, so the checkmark stays on even if SavedKittens later drops.
	/// </summary>
	private void UpdateActionSaveKittens()
	{
		_objectiveText.text = GameModel.SavedKittens + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 20f;
		if (GameModel.SavedKittens >= _objective.CounterInt)
		{
			SetActionFinished(success: true);
		}
	}

	/// <summary>
	/// Serves both the SaveChickens and SavePigs objectives. It reads GameModel.SavedKittens, the
	/// same counter as the kitten method, and latches on reaching the target in the same way.
	/// </summary>
	private void UpdateActionSaveChickens()
	{
		_objectiveText.text = GameModel.SavedKittens + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 20f;
		if (GameModel.SavedKittens >= _objective.CounterInt)
		{
			SetActionFinished(success: true);
		}
	}

	private void UpdateActionKillBossZombies()
	{
		_objectiveText.text = GameModel.KilledBossZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledBossZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillDemonBossZombies()
	{
		_objectiveText.text = GameModel.KilledDemonBossZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledDemonBossZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillAlienZombies()
	{
		_objectiveText.text = GameModel.KilledAlienZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledAlienZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillAlienBossZombies()
	{
		_objectiveText.text = GameModel.KilledAlienBossZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledAlienBossZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillSpikyZombies()
	{
		_objectiveText.text = GameModel.KilledSpikyZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledSpikyZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillExplodingZombies()
	{
		_objectiveText.text = GameModel.KilledExplodingZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledExplodingZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillHellZombies()
	{
		_objectiveText.text = GameModel.KilledHellZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledHellZombies >= _objective.CounterInt);
	}

	private void UpdateActionKillAlienSpheres()
	{
		_objectiveText.text = GameModel.DestroyedAlienSpheres + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedAlienSpheres >= _objective.CounterInt);
	}

	/// <summary>
	/// Progress is the player's world X position. The int cast truncates toward zero, so x = 99.9
	/// against 100 reads "99/100". The checkmark compares the float, so it turns on exactly when x
	/// reaches 100 and off again if the player moves back.
	/// </summary>
	private void UpdateActionTravelDistance()
	{
		_objectiveText.text = (int)GameModel.PlayerTransform.position.x + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 24f;
		_checkmark.gameObject.SetActive(GameModel.PlayerTransform.position.x >= _objective.CounterInt);
	}

	/// <summary>
	/// Turrets count upward as they are fixed; the checkmark shows once the fixed count reaches
	/// CounterInt.
	/// </summary>
	private void UpdateActionFixTurrets()
	{
		_objectiveText.text = GameModel.FixedTurrets + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.FixedTurrets >= _objective.CounterInt);
	}

	private void UpdateActionDestroyAlienTurrets()
	{
		_objectiveText.text = GameModel.DestroyedAlienTurrets + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedAlienTurrets >= _objective.CounterInt);
	}

	private void UpdateActionKillHellBossZombies()
	{
		_objectiveText.text = GameModel.KilledHellBossZombies + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledHellBossZombies >= _objective.CounterInt);
	}

	/// <summary>
	/// DestroyedItemsCount is indexed by RoadItemTypes. From here on, each method reads it or
	/// KilledEnemiesCount with one fixed key and otherwise follows the counter pattern.
	/// </summary>
	private void UpdateActionDestroyCars()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Car] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Car] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyHay()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Hay] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Hay] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyTrees()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Trees] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Trees] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyDumpsters()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Dumpster] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Dumpster] >= _objective.CounterInt);
	}

	private void UpdateActionKillYellowStickmen()
	{
		// The collection is read twice with the same key, once for the text and once for the
		// checkmark, so both reflect the same value within a frame.
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanYellow] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanYellow] >= _objective.CounterInt);
	}

	private void UpdateActionKillRedStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanRed] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanRed] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyStickmanApocBots()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanApocBot] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanApocBot] >= _objective.CounterInt);
	}

	private void UpdateActionKillBlueStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanBlue] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanBlue] >= _objective.CounterInt);
	}

	private void UpdateActionKillWhiteStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanWhite] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanWhite] >= _objective.CounterInt);
	}

	private void UpdateActionKillSailorStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanSailor] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanSailor] >= _objective.CounterInt);
	}

	/// <summary>
	/// Bosses use the same count/target form: with a target of 1, the text goes from "0/1" to "1/1"
	/// as the checkmark appears.
	/// </summary>
	private void UpdateActionKillEnemyBossWhite()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossWhite] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossWhite] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyBossRed()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossRed] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossRed] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyBossSailor()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossSailor] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossSailor] >= _objective.CounterInt);
	}

	private void UpdateActionKillOrcStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanOrc] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanOrc] >= _objective.CounterInt);
	}

	private void UpdateActionKillBossOrc()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossOrc] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossOrc] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyBossBlue()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossBlue] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossBlue] >= _objective.CounterInt);
	}

	private void UpdateActionKillRaiders()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanRaider] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanRaider] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyPostBox()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.PostBox] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.PostBox] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyObelisks()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Obelisk] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Obelisk] >= _objective.CounterInt);
	}

	private void UpdateActionKillCyberStickmen()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanCyber] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanCyber] >= _objective.CounterInt);
	}

	private void UpdateActionKillCyberSpider()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemySpiderCyber] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemySpiderCyber] >= _objective.CounterInt);
	}

	private void UpdateActionKillBossCyber()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossCyber] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanBossCyber] >= _objective.CounterInt);
	}

	private void UpdateActionKillCyberBulls()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyCyberBull] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyCyberBull] >= _objective.CounterInt);
	}

	private void UpdateActionKillSingularities()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemySingularity] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemySingularity] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyStickmanApocRaiders()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanApocRaider] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyStickmanApocRaider] >= _objective.CounterInt);
	}

	private void UpdateActionKillStickmanApocRaiderBoss()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.StickmanApocRaiderBoss] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.StickmanApocRaiderBoss] >= _objective.CounterInt);
	}

	private void UpdateActionKillEnemyMutantSpiders()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyMutantSpider] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyMutantSpider] >= _objective.CounterInt);
	}

	/// <summary>
	/// Ninja boats are counted as destroyed road items, not as killed enemies.
	/// </summary>
	private void UpdateActionDestroyNinjaBoats()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.NinjaBoat] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.NinjaBoat] >= _objective.CounterInt);
	}

	private void UpdateActionKillRonin()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyRonin] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyRonin] >= _objective.CounterInt);
	}

	private void UpdateActionKillAshigaru()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyAshigaru] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyAshigaru] >= _objective.CounterInt);
	}

	private void UpdateActionKillIkkoIkki()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyIkkoIkki] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyIkkoIkki] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyFlags()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Flag] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Flag] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyEvilPillars()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.EvilPillar] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.EvilPillar] >= _objective.CounterInt);
	}

	private void UpdateActionDestroyColumns()
	{
		_objectiveText.text = GameModel.DestroyedItemsCount[RoadItemTypes.Column] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.DestroyedItemsCount[RoadItemTypes.Column] >= _objective.CounterInt);
	}

	/// <summary>
	/// The three Egypt methods differ only in the EnemyTypes key they read.
	/// </summary>
	private void UpdateActionKillEgypt1()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt1] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt1] >= _objective.CounterInt);
	}

	private void UpdateActionKillEgypt2()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt2] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt2] >= _objective.CounterInt);
	}

	private void UpdateActionKillEgypt3()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt3] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyEgypt3] >= _objective.CounterInt);
	}

	private void UpdateActionKillDemonKun()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyDemonKun] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyDemonKun] >= _objective.CounterInt);
	}

	private void UpdateActionKillDungenoSamas()
	{
		_objectiveText.text = GameModel.KilledEnemiesCount[EnemyTypes.EnemyDungenoSama] + "/" + _objective.CounterInt;
		_objectiveText.fontSize = 31.1f;
		_checkmark.gameObject.SetActive(GameModel.KilledEnemiesCount[EnemyTypes.EnemyDungenoSama] >= _objective.CounterInt);
	}

	/// <summary>
	/// Terminal delegate installed by SetActionFinished. Being a non-null no-op, it lets LateUpdate
	/// keep calling _action while the display stays frozen.
	/// </summary>
	private void UpdateActionFinished()
	{
	}
}
