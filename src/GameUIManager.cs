/*
 * Switches which UI panel is visible. Each public Set method first calls DisableUI to hide the
 * game, paused, mission-complete and died panels, and then activates its own panel. Start shows
 * the in-game panel first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIManager : MonoBehaviour
{
    [SerializeField] GameUI _gameUI;
    [SerializeField] GamePausedUI _gamePausedUI;
    [SerializeField] GameObject _missionCompleteUI;
    [SerializeField] GameObject _youDiedUI;
    [SerializeField] GameObject _uiGameComplete;


    private void DisableUI()
    {
        _gameUI.gameObject.SetActive(false);
        _gamePausedUI.gameObject.SetActive(false);
        _missionCompleteUI.SetActive(false);
        _youDiedUI.SetActive(false);
    }

    void Start()
    {
        SetGameUI();
    }

    public void SetGameUI()
    {
        // Hiding first means the previously active panel does not stay visible under the new one.
        DisableUI();
        _gameUI.gameObject.SetActive(true);
    }

    public void SetGamePausedUI()
    {
        DisableUI();
        _gamePausedUI.gameObject.SetActive(true);
    }

    public void SetMissionCompleteUI()
    {
        DisableUI();
        _missionCompleteUI.SetActive(true);
    }

    public void SetYouDiedUI()
    {
        DisableUI();
        _youDiedUI.SetActive(true);
    }

    public void SetGameCompleteUI()
    {
        DisableUI();
        _uiGameComplete.SetActive(true);
    }
}
