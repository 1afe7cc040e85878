using UnityEngine;

public class GameSceneSettings : MonoBehaviour
{
    /// <summary>
    /// These references are only assigned in the Inspector; nothing here reads them.
    /// </summary>
    [SerializeField]
    private FloorCubeSettings _floorCubeSettings;
    [SerializeField]
    private SpriteRenderer _spriteBackground;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
