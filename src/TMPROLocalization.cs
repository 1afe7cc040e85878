/*
 * Sets the text once, in Start, to what Language.Get returns for the key stored in _langText.
 */
using UnityEngine;
using TMPro;

public class TMPROLocalization : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _textMesh;

    [SerializeField]
    private string _langText;

	// Use this for initialization
	void Start ()
    {
        _textMesh.text = Language.Get(_langText);
	}
}
