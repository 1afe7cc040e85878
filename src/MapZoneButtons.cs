/*
 * Holds an array of location buttons assigned in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;



public class MapZoneButtons : MonoBehaviour
{
    [SerializeField] private LocationButton[] _locationButtons;


    void Start()
    {
    }

    void Update()
    {
    }
}
