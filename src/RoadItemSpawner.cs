/*
 * On start, picks one prefab from _items at random and places it in this spawner's lane as a child
 * with a random y rotation. The z position comes from the two bound transforms when both exist,
 * otherwise from an offset range that depends on pavement. It is then clamped to whichever bounds
 * exist, and those bounds are written to GameModel.MaxZ and MinZ. Barricade spawners pass the
 * item's FencesList to their SpawnNextSegment reference.
 */
using UnityEngine;

public class RoadItemSpawner : MonoBehaviour
{

    [SerializeField]
    private Transform _maxZTransform;
    [SerializeField]
    private Transform _minZTransform;
    [SerializeField]
    private GameObject[] _items;

    [SerializeField]
    private bool _randomXPosition;
    [SerializeField]
    private float _randomXPositionMaxOffset = 5f;

    [SerializeField]
    private bool _randomRotation = true;
    [SerializeField]
    private bool _canBeOnPavement = true;
    [SerializeField]
    private bool _randomZPosition = true;

    [SerializeField]
    private bool _isBarricade;
    [SerializeField]
    SpawnNextSegment _spawnNextSegments;
    [SerializeField]
    bool _pavementHeightFix;

    void Start()
    {
        // Spawners already behind the player on x spawn nothing.
        if (transform.position.x < GameModel.PlayerTransform.position.x)
        {
            return;
        }
        int indx = Random.Range(0, _items.Length);
        Vector3 pos = transform.position;

         
        if(_maxZTransform != null && _minZTransform != null)
        {           
            if (_randomZPosition)
            {
                // With both bounds set the prop's z is taken between their world z positions.
                pos.z = Random.Range(_minZTransform.position.z , _maxZTransform.position.z );
            } 
        }
        else
        {
            if (_randomZPosition)
            {
                if (_canBeOnPavement)
                {
                    // When pavement is allowed the offset spans -8.3 to 7; otherwise it stays
                    // within -3 to 3 of the spawner.
                    pos.z += Random.Range(-8.3f, 7f);
                }
                else
                {
                    pos.z += Random.Range(-3f, 3f);
                }
            }
        }

        if (_randomXPosition)
        {
            pos.x += Random.Range(-_randomXPositionMaxOffset, _randomXPositionMaxOffset);
        }

        if (_pavementHeightFix)
        {
            // Outside z 6.7 to 15 the prop is set to y 0.55: z 5 gives y 0.55, while z 10 keeps
            // the spawner's height.
            if (pos.z < 6.7f || pos.z > 15f)
            {
                pos.y = 0.55f;
            }
        }

        // Clamping runs after the random offsets, so a pavement offset can be cut back to the
        // bound.
        if (_maxZTransform != null)
        {
            if (pos.z > _maxZTransform.position.z)
            {
                pos.z = _maxZTransform.position.z;
            }
            GameModel.MaxZ = _maxZTransform.position.z;
        }

        if (_minZTransform != null)
        {
            if (pos.z < _minZTransform.position.z)
            {
                pos.z = _minZTransform.position.z;
            }
            GameModel.MinZ = _minZTransform.position.z;
        }

        transform.position = pos;
        var item = Instantiate(_items[indx], pos, Quaternion.identity) as GameObject;
        gameObject.name = "RoadItems = " + item.name;

        RoadItem roadItem = item.GetComponent<RoadItem>();
        Transform trigger = null;
        bool limitRotationNearScreen = false;
        if (roadItem != null)
        {
            if (roadItem.TransparentTrigger != null)
            {

                trigger = roadItem.TransparentTrigger;
                // Reparenting the trigger before the rotation below keeps the item's random turn
                // from turning it.
                trigger.parent = transform;
            }
            limitRotationNearScreen = roadItem.LimitRotationNearScreen;
        }

       
        if (_randomRotation)
        {
            
            // Items limited near the screen get one of four ranges, each with about a quarter
            // chance: 160 to 189, 333 to 379, 64 to 89 or 250 to 269 degrees.
            if (limitRotationNearScreen)
            {
                if (Random.value > 0.5f)
                {
                    if (Random.value > 0.5f)
                    {
                        item.transform.Rotate(0, Random.Range(30 + 130, 60 + 130), 0);
                    }
                    else
                    {
                        item.transform.Rotate(0, Random.Range(333, 380), 0);
                    }
                }
                else
                {
                    if (Random.value > 0.5f)
                    {
                        item.transform.Rotate(0, Random.Range(30 + 34, 60 + 30), 0);
                    }
                    else
                    {
                        item.transform.Rotate(0, Random.Range(250, 270), 0);
                    }
                }
            }
            else
            {
                item.transform.Rotate(0, Random.Range(0, 360), 0);
            }
        }

        item.transform.parent = transform;
        if (trigger != null)
        {
            trigger.parent = transform;
        }

        if (_isBarricade)
        {
            var fences = item.GetComponent<FencesList>();

            // GetComponent returns null when the item has no FencesList, and _spawnNextSegments
            // must be assigned on barricade spawners.
            _spawnNextSegments.fencesList = fences;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
