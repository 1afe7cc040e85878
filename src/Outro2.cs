/*
 * Refreshes the assigned character visuals once when the scene starts.
 */
using UnityEngine;

public class Outro2 : MonoBehaviour {
	[SerializeField]
	CharacterCustomizationVisuals _visuals;

	private void Start() { 
		_visuals.Refresh();
	}

	private void Update() { }
}
