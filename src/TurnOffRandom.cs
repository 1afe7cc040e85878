/*
 * Deactivates its object at Start with probability _value; the default of 0.7 hides it about 70%
 * of the time.
 */
using UnityEngine;

public class TurnOffRandom : MonoBehaviour {

    [SerializeField]
    private float _value = 0.7f;

	// Use this for initialization
	void Start ()
    {
        if (Random.value < _value)
        {
            gameObject.SetActive(false);
        }
	}
}
