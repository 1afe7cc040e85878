using UnityEngine;

/// <summary>
/// Holds prefab references so they can be assigned in the inspector.
/// </summary>
public class PreloadStuff : MonoBehaviour {

    [SerializeField]
    GameObject[] _preloadObjects;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
