/*
 * While enabled, spawns the blood prefab at this object's position each time GameModel raises its
 * healthbar flash damage event.
 */
using UnityEngine;

public class PlayerBlood : MonoBehaviour {

    [SerializeField]
    GameObject _prefabBlood;


    void OnEnable()
    {
        GameModel.OnHealthbarFlashDamage += CreatePlayerBlood;
    }

    void OnDisable()
    {
        GameModel.OnHealthbarFlashDamage -= CreatePlayerBlood;
    }

    void CreatePlayerBlood()
    {
        Instantiate(_prefabBlood, transform.position, Quaternion.identity);
    }


}
