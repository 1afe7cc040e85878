/*
 * Turns zone progress from LocationMissionRegistry into how many background building objects are
 * shown. Start tallies five zone and star conditions and activates the _buildingsSciFi entries up
 * to that tally.
 */
using UnityEngine;

public class CharacterCustomizationBackgroundBuildings : MonoBehaviour
{
    [SerializeField] private GameObject[] _buildingsSciFi;
    // Use this for initialization
    void Start()
    {
        LocationMissionRegistry.Init();
        // Ranges from 0 to 5; zone 2 alone can add up to three.
        int countUnlocked = 0;
        if (!LocationMissionRegistry.IsZoneLocked(1) && LocationMissionRegistry.GetStarsCount(1) > 15)
        {
            countUnlocked++;
        }
        if (!LocationMissionRegistry.IsZoneLocked(2))
        {
            countUnlocked++;
        }
        if (!LocationMissionRegistry.IsZoneLocked(2) && LocationMissionRegistry.GetStarsCount(2) > 9)
        {
            countUnlocked++;
        }
        // A zone 2 star count above 14 also passes the check above it, so with zone 2 unlocked and
        // 15 stars these three checks add 3.
        if (!LocationMissionRegistry.IsZoneLocked(2) && LocationMissionRegistry.GetStarsCount(2) > 14)
        {
            countUnlocked++;
        }
        if (!LocationMissionRegistry.IsZoneLocked(3) && LocationMissionRegistry.GetStarsCount(3) > 14)
        {
            countUnlocked++;
        }

        Debug.Log("countUnlocked = "+countUnlocked);

        for (int i = 0; i < _buildingsSciFi.Length; i++)
        {
            // Uses <= so index 0 always shows; a tally of 2 shows entries 0, 1 and 2.
            var visible = i <= countUnlocked;
            _buildingsSciFi[i].SetActive(visible);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
