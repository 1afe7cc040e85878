using UnityEngine;

public class EnemyBase : MonoBehaviour
{
}
