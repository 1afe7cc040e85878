/*
 * Exposes two destroyed-state materials through a static Instance set in Start.
 */
using UnityEngine;

public class MaterialRefrences : MonoBehaviour
{
    public static MaterialRefrences Instance;
    public Material MaterialDestroyed;
    public Material MaterialDestroyedTransparent;

    void Start()
    {
        Instance = this;
    }

    
    void Update()
    {
        
    }
}
