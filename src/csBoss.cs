using UnityEngine;

/// <summary>
/// A boss; its attack sound may be set by the props it carries.
/// </summary>
public class csBoss : MonoBehaviour
{
    public EnemyAttackSoundTypes attackSound;
}
