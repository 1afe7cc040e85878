using System;
using UnityEngine;

public class KittenAI : MonoBehaviour
{
    [SerializeField] Animation _animation;
    [SerializeField] SkinnedMeshRenderer _renderer;
    [SerializeField] Material[] _materials;

    // Start is called before the first frame update
    void Start()
    {
        // Throws if the Animation has no clip named "Walk".
        _animation["Walk"].speed = 0.6f;
        if (_renderer != null)
        {
            // A random material gives each kitten its own look; an empty _materials array would
            // throw.
            int index = UnityEngine.Random.Range(0, _materials.Length);
            _renderer.material = _materials[index];
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
