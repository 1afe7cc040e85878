using UnityEngine;

public class csPetAI : MonoBehaviour
{
}
