/*
 * Fills a road segment with pickups when it starts. If the chance roll passes, a segment on
 * positive x that has reached GameModel's pickup index gets either a turret or a standard pickup
 * group, and then the index is advanced. The standard group is coins or orbs when health is above
 * 60, and health items otherwise, plus optional extras of a named prefab. Positions are random,
 * get the pavement and road-type height adjustments and are capped at the segment's max z.
 */
using UnityEngine;

public class SegmentPickups : MonoBehaviour
{

    [SerializeField]
    Transform[] _pickupPositions;
    [SerializeField]
    private Transform _maxZTransform;

    float _lastObjX;
    [SerializeField]
    int _maxAdditional;

    [SerializeField]
    float _chanceOfPickup = 0.5f;
    [SerializeField]
    string _additionalPickup = string.Empty;

    void Start()
    {
        // With the default 0.5 chance about half the segments drop this script and get no pickups.
        if(Random.value > _chanceOfPickup)
        {
            Destroy(this);
            return;
        }
        if (_maxZTransform != null)
        {
            // MaxZ is set 3 units inside the segment bound: a bound at z 16 gives 13.
            GameModel.MaxZ = _maxZTransform.position.z - 3f;
        }

        // Segments before the pickup index, or at x 0 or less, get nothing beyond the MaxZ update.
        if (GameModel.SegmentIndex >= GameModel.SegmentPickupIndex)
        {

            if (transform.position.x > 0)
            {
                if (GameModel.CanSpawnTurrets)
                {
                    // With turrets allowed, a turret and a standard pickup have about even odds.
                    if (Random.value > 0.5f)
                    {
                        CreateTurret();
                    }
                    else
                    {
                        CreateStandardPickup();
                    }
                }
                else
                {
                    CreateStandardPickup();
                }
                GameModel.NextSegmentPickupIndex();
            }
        }
    }


    void Init()
    {

    }

    void CreateTurret()
    {
        int indx = Random.Range(0, _pickupPositions.Length);
        Vector3 position = _pickupPositions[indx].position;
        // Turret z ignores the spawn point's z and is drawn between 4.5 and 14, then capped at the
        // max z transform.
        position.z = Random.Range(4.5f, 14f);
        if (_maxZTransform != null)
        {
            if (position.z > _maxZTransform.position.z)
            {
                position.z = _maxZTransform.position.z;
            }
        }
        GameObject item = GameFactory.CreateGameObject("Game/Turret", position, Quaternion.identity);
        item.transform.position = position;
        _lastObjX = position.x;
    }

    void CreateStandardPickup()
    {
        
        // Health above 60 selects gold; at 60 or below the health branch runs instead.
        if (GameModel.Health > 60f)
        {
            int density = GameModel.LocationInfo.GoldDensity;
            // Int Random.Range excludes density, so a GoldDensity of 4 yields 1 to 3 pickups and a
            // density of 1 yields exactly 1.
            int count = Random.Range(1, density);

            // Every pickup in the group shares one spawn point, spread by -5 to 5 on x.
            int indx = Random.Range(0, _pickupPositions.Length);
            for (int i = 0; i < count; i++)
            {
                Vector3 position = _pickupPositions[indx].position;
                position.x += Random.Range(-5f, 5f);
                position.z = Random.Range(1.8f, 7f);

                // With z drawn from 1.8 to 7, this holds whenever z is under 4.9 and puts the
                // pickup at pavement height 0.557.
                if (position.z < 4.9f || position.z > 15.7f)
                {
                    position.y = 0.557f; //pavement height fix
                }

                // CityPark and Port raise pickups slightly further, by 0.03 and 0.06.
                if(GameModel.LocationInfo.RoadType == RoadTypes.CityPark)
                {
                    position.y += 0.03f;
                }
                else if (GameModel.LocationInfo.RoadType == RoadTypes.Port)
                {
                    position.y += 0.06f;
                }

                if (_maxZTransform != null)
                {
                    if (position.z > _maxZTransform.position.z)
                    {
                        position.z = _maxZTransform.position.z;
                    }
                }
                GameObject item = null;
                // In zone 1 about 30 percent of group pickups are gold coins and the rest are
                // orbs; other zones spawn only coins.
                if (GameModel.LocationInfo.ZoneIdentifier == 1)
                {
                    if (Random.value > 0.7f)
                    {
                        item = GameFactory.CreateGameObject("Game/GoldCoins", position, Quaternion.identity);
                    }
                    else
                    {
                        item = GameFactory.CreateGameObject("Game/Orbs", position, Quaternion.identity);
                    }
                }
                else
                {
                    item = GameFactory.CreateGameObject("Game/GoldCoins", position, Quaternion.identity);
                }

                item.name = item.name + " z=" + position.z;
                // Gold is parented to the chosen spawn point, whereas health below is parented to
                // the segment itself.
                item.transform.parent = _pickupPositions[indx];
                item.transform.Rotate(0, Random.Range(0, 360), 0);
            }
        }
        else
        {
            // Health pickups appear only on segments beyond x 30 and are spread wider, over x -15
            // to 5 and z 0.75 to 18.5.
            if (transform.position.x > 30)
            {
                int density = GameModel.LocationInfo.HealthDensity;
                int count = Random.Range(1, density);

                int indx = Random.Range(0, _pickupPositions.Length);
                for (int i = 0; i < count; i++)
                {
                    Vector3 position = _pickupPositions[indx].position;
                    position.x += Random.Range(-15f, 5f);
                    position.z = Random.Range(0.75f, 18.5f);

                    if (position.z < 4.9f || position.z > 15.7f)
                    {
                        position.y = 0.557f; //pavement height fix
                    }
                    if (_maxZTransform != null)
                    {
                        if (position.z > _maxZTransform.position.z)
                        {
                            position.z = _maxZTransform.position.z;
                        }
                    }

                    if (GameModel.LocationInfo.RoadType == RoadTypes.CityPark)
                    {
                        position.y += 0.03f;
                    }
                    else if (GameModel.LocationInfo.RoadType == RoadTypes.Port)
                    {
                        position.y += 0.06f;
                    }
                    GameObject item = GameFactory.CreateGameObject("Game/Health", position, Quaternion.identity);
                    item.transform.parent = transform;
                    item.transform.Rotate(0, Random.Range(0, 360), 0);
                }
            }
        }

        // The field is replaced by a value below it, so 3 becomes 0 to 2. This runs after either
        // branch, even when the health branch spawned nothing; turret segments never get here.
        _maxAdditional = Random.Range(0, _maxAdditional);

        // Extras use the named prefab under Game/ and always the first spawn point.
        if (_additionalPickup != string.Empty)
        {
            for (int i = 0; i < _maxAdditional; i++)
            {
                Vector3 position = _pickupPositions[0].position;
                position.x += Random.Range(-5f, 5f);
                position.z = Random.Range(1.8f, 7f);

                if (position.z < 4.9f || position.z > 15.7f)
                {
                    position.y = 0.557f; //pavement height fix
                }

                if (GameModel.LocationInfo.RoadType == RoadTypes.CityPark)
                {
                    position.y += 0.03f;
                }
                else if (GameModel.LocationInfo.RoadType == RoadTypes.Port)
                {
                    position.y += 0.06f;
                }

                if (_maxZTransform != null)
                {
                    if (position.z > _maxZTransform.position.z)
                    {
                        position.z = _maxZTransform.position.z;
                    }
                }
                GameObject item = GameFactory.CreateGameObject("Game/" + _additionalPickup, position, Quaternion.identity);

                item.name = item.name + " z=" + position.z;
                item.transform.parent = _pickupPositions[0];
                item.transform.Rotate(0, Random.Range(0, 360), 0);
            }
        }
    }
}
