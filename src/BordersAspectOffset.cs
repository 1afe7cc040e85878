using UnityEngine;

public class BordersAspectOffset : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		float resx = Screen.width;
		float resy = Screen.height;
		
		float aspectRatio = resx / resy;
		// Worked example: a 16:9 screen gives about 1.78, so (1 - 0.78) * 3 - 1.3 = -0.63; a
		// square screen gives 1.7.
		float aspectOffset = (1 - (aspectRatio - 1)) * 3 - 1.3f;
		
		transform.Translate(aspectOffset, 0, 0, Space.World);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
