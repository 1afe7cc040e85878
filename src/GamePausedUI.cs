using UnityEngine;

/// <summary>
/// Script for dealing with Game Paused UI elements.
/// </summary>
public class GamePausedUI : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
