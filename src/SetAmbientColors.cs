/*
 * Applies the light settings entry whose BackgroundType matches the current location: the
 * directional light's color and intensity, and the scene's ambient light. Every entry is checked,
 * so when several match the last one wins; with no match the scene keeps its lighting.
 */
using UnityEngine;

public class SetAmbientColors : MonoBehaviour {

    [SerializeField]
    public GameLightSettings[] _lightingSetting;

    [SerializeField]
    private Light _lightDirectional;

	// Use this for initialization
	void Start () {
        for (int i = 0; i < _lightingSetting.Length; i++)
        {
            if( _lightingSetting[i].BackgroundType == GameModel.LocationInfo.BackgroundType)
            {
                _lightDirectional.color = _lightingSetting[i].lightDirectionalColor;
                _lightDirectional.intensity = _lightingSetting[i].lightDirectionalIntensity;
                RenderSettings.ambientLight = _lightingSetting[i].ambientLight;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
