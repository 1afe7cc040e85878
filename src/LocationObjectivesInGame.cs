/*
 * Fills an objectives panel with the current location's objective texts and stars each time it is
 * enabled. In NewUI mode it shows the active objective with a star lit if complete. It then
 * appends other completed objectives not yet recorded as shown, and records them in GameModel so
 * each appears only once. Otherwise it lists three objectives with one star per completed
 * objective.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LocationObjectivesInGame : MonoBehaviour
{
    [SerializeField] bool _gameFinishedUI;

    [SerializeField] Sprite _starOn;
    [SerializeField] Sprite _starOff;
    [SerializeField] Image[] _stars;
    [SerializeField] TextMeshProUGUI _objectivesText;

    private void OnEnable()
    {
       

        SetObjectives(GameModel.LocationInfo);


    }


    void Start()
    {
       
    }

   
    void Update()
    {
        
    }

    public void SetObjectives(LocationInfo locationInfo)
    {
        if (GameModel.NewUI)
        {
            int index = GameModel.ActiveObjectiveIndex;
            // The text restarts with the active objective, so the list must contain that index.
            _objectivesText.text = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[index]) + Environment.NewLine;
            // Star 0 belongs to the active objective; stars 1 and 2 stay hidden unless a newly
            // completed objective claims one.
            _stars[0].sprite = _starOff;
            _stars[1].gameObject.SetActive(false);
            _stars[2].gameObject.SetActive(false);
            bool achieved = locationInfo.IsObjectiveComplete(GameModel.ActiveObjectiveIndex);
            if (achieved)
            {
                _stars[0].sprite = _starOn;
               
            }
            // The active objective is recorded as shown whether or not it is complete, so a later
            // call will not list it among the extra objectives.
            GameModel.SetObjectiveCompleteShown(GameModel.LocationInfo.ZoneIdentifier, GameModel.LocationInfo.LocationIdentifier, index);

            // Extra stars fill slots 1 and 2 in order. For example, with active index 1 and
            // objectives 0 and 2 newly complete, objective 0 gets star 1 and objective 2 gets star
            // 2.
            int starIndex = 1;
            for (int i = 0; i < 3; i++)
            {
                if (index != i)
                {
                    achieved = locationInfo.IsObjectiveComplete(i);
                    if (achieved && !GameModel.IsObjectiveCompleteShown(GameModel.LocationInfo.ZoneIdentifier, GameModel.LocationInfo.LocationIdentifier, i))
                    {
                        _stars[starIndex].sprite = _starOn;
                        
                        _stars[starIndex].gameObject.SetActive(true);
                        _objectivesText.text += LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[i]) + Environment.NewLine;
                        GameModel.SetObjectiveCompleteShown(GameModel.LocationInfo.ZoneIdentifier, GameModel.LocationInfo.LocationIdentifier, i);
                        starIndex++;
                    }
                }

            }
        }
        else
        {
            string text0 = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[0]);
            string text1 = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[1]);
            string text2 = LocationMissionRegistry.GetObjectiveText(locationInfo.MissionObjectivesList[2]);
            // Star i is matched to objective i by index.
            for (int i = 0; i < _stars.Length; i++)
            {
                _stars[i].sprite = _starOff;
                if (locationInfo.IsObjectiveComplete(i))
                {
                    _stars[i].sprite = _starOn;
                }
            }
            _objectivesText.text = text0 + Environment.NewLine + text1 + Environment.NewLine + text2;
        }
    }
}
