using UnityEngine;

/// <summary>
/// Plays the explosion sound once when the object is created.
/// </summary>
public class PlayExplosionSound : MonoBehaviour {



	// Use this for initialization
	void Start () {
        GameModel.SoundsController.PlayExplosion();
	}
}
