using UnityEngine;

/// <summary>
/// One material is picked for the whole object, so all of its renderers match.
/// </summary>
public class SetRandomMaterial : MonoBehaviour {

    [SerializeField]
    Material[] _materials;

    [SerializeField]
    Renderer[] _renderers;
	// Use this for initialization
	void Start () {
        // An empty list throws when the material is indexed.
        int indx = Random.Range(0, _materials.Length);
        for (int i = 0; i < _renderers.Length; i++)
        {
            _renderers[i].material = _materials[indx];
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
