using UnityEngine;

public class TranslateRandom : MonoBehaviour {


    [SerializeField]
    private float _offsetMax = 1f;
	// Use this for initialization
	void Start () {
        // Both offsets are drawn independently in the range of plus or minus _offsetMax, so the
        // shift covers a square.
        float offsetX = Random.Range(-_offsetMax, _offsetMax);
        float offsetZ = Random.Range(-_offsetMax, _offsetMax);
        // Translate uses local space by default, so a rotated prop is shifted along its own axes.
        transform.Translate(offsetX, 0f, offsetZ);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
