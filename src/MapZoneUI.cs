/*
 * Points the zone canvas at the given camera and hides its buttons when locked.
 */
using UnityEngine;

public class MapZoneUI : MonoBehaviour
{
    [SerializeField] Canvas _canvas;
    [SerializeField] GameObject _buttons;

    public void Init(Camera camera, bool isLocked)
    {
        _canvas.worldCamera = camera;
        _buttons.SetActive(!isLocked);
    }
}
