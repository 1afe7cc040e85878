/*
 * Fills and animates the panel shown for a map location. SetObjectives shows three objective lines
 * and lights one star per completed objective. SetNeedMoreStars swaps in a message saying how many
 * zone stars are still missing, and CloseObjectives plays the closing animation. Both Set methods
 * toggle the two panels so that only one is visible, then restart the appear animation from its
 * first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LocationObjectivesUIOnMap : MonoBehaviour
{
    [SerializeField]
    private Sprite _starOn;

    [SerializeField]
    private Sprite _starOff;

    [SerializeField]
    private Image[] _stars;

    [SerializeField]
    private TextMeshProUGUI _objectivesText;

    [SerializeField]
    private Animator _UIAnimator;

    [SerializeField]
    private GameObject _objectivesUI;

    [SerializeField]
    private GameObject _needMoreStarsUI;

    [SerializeField]
    private TextMeshProUGUI _needMoreStarsText;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void SetNeedMoreStars(LocationInfo locationInfo, int activeZone)
    {
        _objectivesUI.SetActive(false);
        _needMoreStarsUI.SetActive(true);
        // The shortfall is the location's unlock cost minus the stars earned in the whole zone,
        // e.g. 12 needed with 9 earned gives 3.
        int starsNeed = locationInfo.StarsToUnlock - LocationMissionRegistry.GetStarsCount(activeZone);
        // Only a count above one gets the plural; 1 and anything lower use "star".
        if (starsNeed > 1)
        {
            _needMoreStarsText.text = "Need " + starsNeed + " more stars to" + System.Environment.NewLine + "Unlock";
        }
        else
        {
            _needMoreStarsText.text = "Need " + starsNeed + " more star to" + System.Environment.NewLine + "Unlock";
        }

        _UIAnimator.Play("ObjectivesUIAppear", 0, 0);
    }

    public void SetObjectives(LocationInfo locationInfo)
    {
        _objectivesUI.SetActive(true);
        _needMoreStarsUI.SetActive(false);
        // Exactly three objectives are read, so the location must have at least three.
        string firstObjText = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[0]);
        string secondObjText = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[1]);
        string thirdObjText = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[2]);

        for (int i = 0; i < _stars.Length; i++)
        {
            _stars[i].sprite = _starOff;
            if (locationInfo.IsObjectiveComplete(i))
            {
                _stars[i].sprite = _starOn;
            }
        }

        _objectivesText.text = firstObjText + System.Environment.NewLine + secondObjText + System.Environment.NewLine + thirdObjText;

        _UIAnimator.Play("ObjectivesUIAppear", 0, 0);
    }

    public void CloseObjectives()
    {
        _UIAnimator.Play("ObjectivesUIClose", 0, 0);
    }
}
