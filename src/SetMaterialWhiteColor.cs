using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Swaps the shared material in the Game and Outro2 scenes only.
/// </summary>
public class SetMaterialWhiteColor : MonoBehaviour {

    [SerializeField]
    Material _gameMaterial;

	// Use this for initialization
	void Start () {
        if (SceneManager.GetActiveScene().name == "Game" || SceneManager.GetActiveScene().name == "Outro2")
        {
            Invoke("SetColor", 0.1f);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetColor()
    {
        // sharedMaterial changes every object that uses this renderer's material asset.
        GetComponent<Renderer>().sharedMaterial = _gameMaterial;
    }
}
