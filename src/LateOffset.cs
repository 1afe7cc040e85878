using UnityEngine;

public class LateOffset : MonoBehaviour
{
    [SerializeField] private Vector3 _latePos;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after all Update calls, so this position overrides other movement each
        // frame.
        transform.localPosition = _latePos;
    }
}
