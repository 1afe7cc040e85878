/*
 * Base for trigger components that swap between a normal and a transparent material. Unity's
 * trigger callbacks forward to two virtual hooks that do nothing here; subclasses override them
 * and read the two materials. Either SetMaterials or the shared destroyed pair from
 * MaterialRefrences can replace those materials at runtime.
 */
using UnityEngine;

public class TransparentItemTrigger : MonoBehaviour {

    public bool IsTransparent = false;

    [SerializeField]
    protected Material _normal;

    [SerializeField]
    protected Material _transparent;

    public void SetMaterialsDestroyed()
    {
        _normal = MaterialRefrences.Instance.MaterialDestroyed;
        _transparent = MaterialRefrences.Instance.MaterialDestroyedTransparent;
    }

    public void SetMaterials(Material normal, Material transparent)
    {
        _normal = normal;
        _transparent = transparent;
    }

    private void OnTriggerEnter(Collider other)
    {
        ProcessOnTriggerEnter(other);
    }

    private void OnTriggerExit(Collider other)
    {
        ProcessOnTriggerExit(other);
    }

    public virtual void ProcessOnTriggerEnter(Collider other)
    {
        
    }

    public virtual void ProcessOnTriggerExit(Collider other)
    {
        
    }
}
