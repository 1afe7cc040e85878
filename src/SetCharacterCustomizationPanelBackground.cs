/*
 * Colors the customization controller's background panel with _color, 0.02 seconds after start.
 */
using UnityEngine;

public class SetCharacterCustomizationPanelBackground : MonoBehaviour {

    [SerializeField]
    Color _color;

	// Use this for initialization
	void Start () {
        Invoke("Init", 0.02f);
	}

    void Init()
    {
        CharacterCustomizationController.Instance.BackgroundPanel.color = _color;
    }
}
