/*
 * Makes a road or background segment spawn the next one, then remove itself, as the player moves
 * along +x. Start picks two distances from the current location's road or background type and
 * starts a check every 1.33 seconds. Each check first waits until the player is within the spawn
 * distance, then creates the next segment at _nextObjectPosition through the matching registry.
 * After that it waits until the player is far enough past to destroy this segment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnNextSegment : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _nextSegments;

    /// <summary>
    /// Once set, this segment never spawns another successor; later checks only test for removal.
    /// </summary>
    private bool _spawnedNext;

    [SerializeField]
    private Transform _nextObjectPosition;

    [SerializeField]
    public FencesList fencesList;

    [SerializeField]
    private bool IsRoad = true;

    private int _spawnNextDist = 10;
    private int _destroyDist = 30;

    // Use this for initialization
    void Start()
    {
        if (!IsRoad) //Background
        {
            _spawnNextDist = 40;
            _destroyDist = 60;

            if (GameModel.LocationInfo.BackgroundType == BackgroundSceneryTypes.City)
            {
                _spawnNextDist = 30;
                _destroyDist = 100;
            }
            else if ((GameModel.LocationInfo.BackgroundType == BackgroundSceneryTypes.MythicalCornField) ||
                     (GameModel.LocationInfo.BackgroundType == BackgroundSceneryTypes.MythicalWheatField))
            {
                _spawnNextDist = 40;
                _destroyDist = 75;
            }
        }
        else //RoadSegments
        {
            if ((GameModel.LocationInfo.RoadType == RoadTypes.ManyCars) ||
                (GameModel.LocationInfo.RoadType == RoadTypes.ManyCarsNBarricades) ||
                (GameModel.LocationInfo.RoadType == RoadTypes.ManyCarsNDumpsters) ||
                (GameModel.LocationInfo.RoadType == RoadTypes.ManyCarsNObelisks) ||
                (GameModel.LocationInfo.RoadType == RoadTypes.ManyCarsNPostBoxes))
            {
                _spawnNextDist = 35;
                _destroyDist = 90;
            }
            else if (GameModel.LocationInfo.RoadType == RoadTypes.Port)
            {
                _spawnNextDist = 35;
                _destroyDist = 90;
            }
            else if ((GameModel.LocationInfo.RoadType == RoadTypes.Forest) ||
                     (GameModel.LocationInfo.RoadType == RoadTypes.ForestNFlags) ||
                     (GameModel.LocationInfo.RoadType == RoadTypes.ForestNEvilPillars) ||
                     (GameModel.LocationInfo.RoadType == RoadTypes.ForestNOrbs))
            {
                _spawnNextDist = 10;
                _destroyDist = 60;
            }
            else if ((GameModel.LocationInfo.BackgroundType == BackgroundSceneryTypes.MythicalCornField) ||
                     (GameModel.LocationInfo.BackgroundType == BackgroundSceneryTypes.MythicalWheatField))
            {
                _spawnNextDist = 40;
                _destroyDist = 45;
            }
        }

        // The first check runs at once and then every 1.33 s, so spawning and removal can lag by
        // up to that much.
        InvokeRepeating("CheckNextSegment", 0f, 1.33f);
    }

    private void CheckNextSegment()
    {
        if (!_spawnedNext)
        {
            if (GameModel.PlayerTransform != null)
            {
                // E.g. with the player at x 100 and a spawn distance of 35, a segment at x 130
                // spawns its successor, while one at x 140 waits.
                if (transform.position.x < GameModel.PlayerTransform.position.x + _spawnNextDist)
                {
                    // This shared counter is bumped by road and background spawners alike.
                    GameModel.SegmentIndex++;
                    // Only x comes from the marker; y and z are copied from this segment, so the
                    // chain stays on one line.
                    Vector3 pos = _nextObjectPosition.position;
                    pos.y = transform.position.y;
                    pos.z = transform.position.z;
                    
                    if (IsRoad)
                    {
                        GameFactory.CreateGameObject(RoadSegmentsRegistry.GetNextRoadSegmentName(),
                                                                         pos, Quaternion.identity);
                    }
                    else //Background
                    {
                        GameFactory.CreateGameObject(BackgroundScenerySegmentsRegistry.GetNextBackgroundSegmentName(),
                                                                         pos, Quaternion.identity);
                    }
                    _spawnedNext = true;
                }
            }
        }
        else
        {
            if (GameModel.PlayerTransform != null)
            {
                // E.g. with the player at x 200 and a destroy distance of 90, any segment below x
                // 110 is removed.
                if (transform.position.x < GameModel.PlayerTransform.position.x - _destroyDist)
                {
                    if (fencesList != null)
                    {
                        fencesList.RemoveFromList();
                    }
                    Destroy(gameObject);
                }
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

    }
}
