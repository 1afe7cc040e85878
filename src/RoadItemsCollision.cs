using UnityEngine;

/// <summary>
/// Removes this object if it lands on a road item when spawned, so props do not stack.
/// </summary>
public class RoadItemsCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "RoadItem")
        {
            Debug.Log(" collision.gameObject.tag = " + collision.gameObject.tag);
            Destroy(gameObject);
        }
    }
}
