/*
 * Each time the helmet is enabled, the bandana cloth objects are activated after a 0.01-second
 * delay.
 */
using UnityEngine;

public class HelmetVisuals : MonoBehaviour
{
    public Cloth[] BandanaCloths;
    public CapsuleCollider[] HelmetColliders;

    private void OnEnable()
    {
        Invoke(nameof(EnableCloths), 0.01f);
    }

    void EnableCloths()
    {
        for (int i = 0; i < BandanaCloths.Length; i++)
        {
            BandanaCloths[i].gameObject.SetActive(true);
        }
    }
}
