/*
 * Shows the current mission objective when the popup starts: it activates the popup, fills in the
 * text from LocationMissionRegistry and loads an icon sprite.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ObjectivesPopup : MonoBehaviour
{

    [SerializeField]
    private TextMeshProUGUI _objectiveText;
    MissionObjective _objective;
    [SerializeField]
    GameObject _popup;

    [SerializeField]
    Image _objectiveIcon;
    // Use this for initialization
    void Start()
    {
        _popup.SetActive(true);
        _objective = GameModel.LocationInfo.CurrentMissionObjective;
        _objectiveText.text = LocationMissionRegistry.GetObjectiveText(_objective);
        // The icon path is the objective type's enum name under ObjectiveIcons, so each objective
        // type needs a sprite with exactly that name in Resources.
        var filename = "ObjectiveIcons/" + _objective.ObjectiveType.ToString();
        Debug.Log(filename);
        _objectiveIcon.sprite = Resources.Load<Sprite>(filename);
    }

    // Update is called once per frame
    void Update()
    {

    }


}
