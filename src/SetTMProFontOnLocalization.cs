/*
 * Replaces the text's font with one loaded from Resources for the current language, and for RU
 * also sets the top margin.
 */
using UnityEngine;
using TMPro;

public class SetTMProFontOnLocalization : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _textMesh;

	// Use this for initialization
	void Start ()
    {
        string langString = Language.CurrentLanguage().ToString();
        // For a language string RU this loads Fonts/RU_FONT, and the margin's y (top) component is
        // then set to 15.
        string resourcesFontPath = "Fonts/" + langString + "_FONT";

        TextMeshProFont font = Resources.Load(resourcesFontPath) as TextMeshProFont;
        Debug.Log("fontAsset = " + font);
        _textMesh.font = font;
        if (langString == "RU")
        {
            Vector4 margin = _textMesh.margin;
            margin.y = 15f;
            _textMesh.margin = margin;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
