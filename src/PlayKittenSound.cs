using UnityEngine;

/// <summary>
/// Plays the kitten sound once when the object is created.
/// </summary>
public class PlayKittenSound : MonoBehaviour {



	// Use this for initialization
	void Start () {
        GameModel.SoundsController.PlayKitten();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
