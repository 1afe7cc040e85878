/*
 * Sets up a gold pickup and removes it if it moves vertically or ends up too high. For LargeOrbs
 * and SmallOrbs, Start spawns one random prefab as a child, spins it to a random yaw and enlarges
 * it. It then schedules a repeating velocity and height check.
 */
using System;
using UnityEngine;

public class GoldPickup : MonoBehaviour
{
    [SerializeField] GameObject[] _prefabs;
    public GoldPickupType GoldPickupType;
    [SerializeField] Rigidbody _rigidbody;
    
    void Start()
    {
        if (GoldPickupType == GoldPickupType.LargeOrbs || GoldPickupType == GoldPickupType.SmallOrbs)
        {
            // With int bounds Random.Range excludes the maximum, so the index runs from 0 to
            // Length-1.
            int prefabIndex = UnityEngine.Random.Range(0, _prefabs.Length);
            GameObject pickup = Instantiate(_prefabs[prefabIndex], this.transform.position, Quaternion.identity) as GameObject;
            pickup.transform.parent = this.transform;
            pickup.transform.Rotate(0, UnityEngine.Random.Range(0, 360), 0);
            // Uniform scale taken from the prefab's x scale, so 1 becomes 1.4 on all three axes.
            float scale = pickup.transform.localScale.x * 1.4f;
            pickup.transform.localScale = new Vector3(scale, scale, scale);
        }
        // The first check runs immediately, then repeats with a random period between 0.5 and 1.5
        // seconds.
        InvokeRepeating(nameof(CheckVelocityNHeight), 0, UnityEngine.Random.value + 0.5f);
        
    }

    void CheckVelocity()
    {
        if (_rigidbody != null)
        {
            // A vertical speed above 0.4 in either direction destroys the pickup. Without a
            // Rigidbody this check does nothing.
            if (Mathf.Abs(_rigidbody.velocity.y) > 0.4f)
            {
                Destroy(gameObject);
            }
        }
    }

    void CheckHeight()
    {
        // Any world height above 2 destroys the pickup.
        if (transform.position.y > 2)
        {
            Destroy(gameObject);
        }
    }

    void CheckVelocityNHeight()
    {
        CheckVelocity();
        CheckHeight();
    }
}
