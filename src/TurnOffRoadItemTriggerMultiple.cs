/*
 * Hides a set of renderers while a Player-tagged collider is inside the trigger and shows them
 * again when it leaves, toggling Renderer.enabled instead of swapping materials.
 */
using UnityEngine;

public class TurnOffRoadItemTriggerMultiple : MonoBehaviour {

    [SerializeField]
    private Renderer[] _renderers;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // A null array makes the component destroy itself; null entries inside the array are
        // skipped.
        if (_renderers == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] != null)
                {
                    // Disabling a renderer only stops drawing; the objects, their colliders and
                    // this trigger keep working.
                    _renderers[i].enabled = false;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (_renderers == null)
        {
            Destroy(this);
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] != null)
                {
                    _renderers[i].enabled = true;
                }
            }
        }
    }
}
