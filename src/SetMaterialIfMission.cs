/*
 * On start, assigns _materialToSet to every listed renderer, but only when the current mission
 * objective type equals the configured one; otherwise the renderers keep their materials.
 */
using UnityEngine;

public class SetMaterialIfMission : MonoBehaviour {

    [SerializeField]
    Material _materialToSet;

    [SerializeField]
    Renderer[] _renderers;

    [SerializeField]
    MissionObjectiveTypes _objective;

	// Use this for initialization
	void Start () {
	    if(_objective == GameModel.LocationInfo.CurrentMissionObjective.ObjectiveType)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                _renderers[i].material = _materialToSet;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
