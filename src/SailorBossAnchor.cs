/*
 * On start, hides this object with probability _value. Otherwise the object stays and sets the
 * boss's attack sound to _soundToSet; the default 0.5 gives even odds.
 */
using UnityEngine;

public class SailorBossAnchor : MonoBehaviour {

    [SerializeField]
    csBoss _csBoss;

    [SerializeField]
    private EnemyAttackSoundTypes _soundToSet;

    [SerializeField]
    private float _value = 0.5f;

	// Use this for initialization
	void Start () {
        if (Random.value < _value)
        {
            gameObject.SetActive(false);
        }
        else
        {
            _csBoss.attackSound = _soundToSet;
        }
	}
}
