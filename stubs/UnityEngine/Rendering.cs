// Stand-in for the Unity engine's rendering side: renderers, materials, sprites, lights, cameras,
// canvases and the screen. Nothing is drawn; these keep the values that src/ sets and reads.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[1];

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
        }

        public Material sharedMaterial { get { return material; } set { material = value; } }

        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color;
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class Screen
    {
        /// <summary>Set by the host; 1920 x 1080 unless it says otherwise.</summary>
        public static int width = 1920, height = 1080;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Cloth : Component { }

    public class CharacterJoint : Component { }
}
