/*
 * Marks an object as a pickup, holding its type and gold details.
 */
using UnityEngine;

public class Pickup : MonoBehaviour {
    public PickupTypes PickupType;
    public GoldPickup GoldPickupInfo;
}
