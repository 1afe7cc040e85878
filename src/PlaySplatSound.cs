using UnityEngine;

/// <summary>
/// Plays the splat sound once when the object is created.
/// </summary>
public class PlaySplatSound : MonoBehaviour {



    // Use this for initialization
    void Start()
    {
        GameModel.SoundsController.PlaySplat();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
