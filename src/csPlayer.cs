using UnityEngine;

/// <summary>
/// Registers the player and its transform, which the road, enemies and trackers follow.
/// </summary>
public class csPlayer : MonoBehaviour
{
    void Awake()
    {
        GameModel.Player = this;
        GameModel.PlayerTransform = transform;
    }
}
