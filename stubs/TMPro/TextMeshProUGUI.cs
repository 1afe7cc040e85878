// Stand-in for TextMesh Pro's TextMeshProUGUI and TextMeshProFont (a package that is not here): they
// keep the text, size, font and margin that src/ sets. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProFont : Object { }

    [RequireComponent(typeof(RectTransform))]
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public float fontSize = 36f;
        public TextMeshProFont font;
        public Vector4 margin;
    }
}
