/*
 * Removes this tutorial arrow when the first mission is pressed, or at Start if it was already
 * pressed.
 */
using UnityEngine;

public class TutorialArrowFirstMission : MonoBehaviour
{
    void OnEnable()
    {
        GameModel.OnPressMission += SetActiveFalse;
    }

    private void OnDisable()
    {
        GameModel.OnPressMission -= SetActiveFalse;
    }

    void Start()
    {
        if (GameModel.FirstMissionPressed)
        {
            SetActiveFalse();
        }
    }

    private void SetActiveFalse()
    {
        // Recording the flag makes later instances destroy themselves in Start.
        GameModel.FirstMissionPressed = true;
        Destroy(gameObject);
    }
}
