using UnityEngine;

public class FloorCubeSettings : MonoBehaviour
{
}
