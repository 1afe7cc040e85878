/*
 * Declares text option enums and serializable structs that hold only fields. The structs have no
 * constructors, so their numbers start at zero and the arrays in TMP_MeshInfo start null until
 * they are filled.
 */
using System;


namespace TMPro
{
    /// <summary>
    /// Explicit numbers here and in the other enums that set them keep each option's value fixed if
    /// the names are reordered.
    /// </summary>
    public enum TagUnits { Pixels = 0, FontUnits = 1, Percentage = 2 }

    public enum TextureMappingOptions { Character = 0, Line = 1, Paragraph = 2, MatchAspect = 3 }

    /// <summary>
    /// Without explicit numbers, values follow declared order, so Percentage is 0 and Pixel is 1.
    /// </summary>
    public enum MaskingOffsetMode { Percentage, Pixel }

    public enum MaskingTypes { MaskOff, MaskHard, MaskSoft }

    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }

    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5 }

    public enum TextRenderFlags { Render = 0, DontRender = 1, GetPreferredSizes = 2 }

    public enum TMP_CharacterType { Character = 0, Sprite = 1 }
}


namespace TMPro
{

    /// <summary>
    /// Serializable lets Unity store the public fields of these structs inline inside whatever
    /// object contains them.
    /// </summary>
    [Serializable]
    public struct TMP_Vertex
    {
        public UnityEngine.Vector3 position;
        public UnityEngine.Vector2 uv;
        public UnityEngine.Vector2 uv2;
        public UnityEngine.Color32 color;
        public UnityEngine.Vector3 normal;
        public UnityEngine.Vector4 tangent;
    }

    [Serializable]
    public struct TMP_PageInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;

        public float ascender;
        public float baseLine;
        public float descender;
    }

    [Serializable]
    public struct TMP_MeshInfo
    {
        public UnityEngine.Vector3[] vertices;

        public UnityEngine.Vector2[] uv0s;
        public UnityEngine.Vector2[] uv2s;

        public UnityEngine.Color32[] vertexColors;

        public UnityEngine.Vector3[] normals;
        public UnityEngine.Vector4[] tangents;

        public UnityEngine.UIVertex[] uiVertices;
        /// <summary>
        /// Jagged array: creating the outer array leaves each inner UIVertex array null until it is
        /// created separately.
        /// </summary>
        public UnityEngine.UIVertex[][] meshArrays;
    }

    [Serializable]
    public struct TMP_LinkInfo
    {
        public int hashCode;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public int characterCount;
    }

    [Serializable]
    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }
}
