using UnityEngine;

/// <summary>
/// Shared settings: the pet's clips and the names they are added under.
/// </summary>
public class csSetting : MonoBehaviour
{
    public const string petStand01Animation = "petStand01";
    public const string petAttack01Animation = "petAttack01";

    public AnimationClip petStand01;
    public AnimationClip petAttack01;
}
