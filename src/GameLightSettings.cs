/*
 * Holds inspector-editable lighting values for a scene: background type and color, ambient and
 * directional light, and optional fog with start and end distances.
 */
using UnityEngine;

[ExecuteInEditMode()]    
public class GameLightSettings : MonoBehaviour
{
    public BackgroundSceneryTypes BackgroundType;
    public float ambientIntensity;
    [Space]
    public Color backgroundColor;
    [Space]
    public Color lightDirectionalColor;
    public float lightDirectionalIntensity;
    [Space]            
    public Color ambientLight;
    [Space]
    public bool useFog;
    public Color fogColor;
    public float fogStart = 100f;
    public float fogEnd = 300f;


}
