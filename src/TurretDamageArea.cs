/*
 * On each stay call, a Player-tagged collider is passed 10 × deltaTime through PlayerHealth, and a
 * Monster-tagged one that has a csMonster gets MonsterLife(110).
 */
using UnityEngine;

public class TurretDamageArea : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            GameModel.PlayerHealth.PlayerHealth(10f * Time.deltaTime);
        }

        if (other.tag == "Monster")
        {
            csMonster monster = other.GetComponent<csMonster>();
            if (monster != null)
            {
                monster.MonsterLife(110);
            }
        }
    }
}
