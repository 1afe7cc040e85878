/*
 * Central sound player that registers itself as GameModel.SoundsController in Start so other code
 * can reach it. Most methods hand off to a SoundsGroup, which plays one random clip on an idle
 * source. Sword slashes are throttled by a timer. Enemy attack sounds are picked by type and
 * delayed with Invoke by 0.5 or 0.9 seconds.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour {

    [SerializeField]
    private SoundsGroup _swordSlashGroup;

    [SerializeField]
    private SoundsGroup _zombieSplatGroup;

    [SerializeField]
    private SoundsGroup _kittens;

    [SerializeField]
    private SoundsGroup _fenceDamage;

    [SerializeField]
    private SoundsGroup _zombieAttack;

    [SerializeField]
    private AudioSource _buttonAudio;

    [SerializeField]
    private SoundsGroup _enemySwords;

    [SerializeField]
    private SoundsGroup _enemyGrunts;

    [SerializeField]
    private SoundsGroup _enemyPunches;


    [SerializeField]
    private SoundsGroup _metalClangs;

    [SerializeField]
    private SoundsGroup _explosions;

    [SerializeField]
    private SoundsGroup _electricExplosion;

    [SerializeField]
    private SoundsGroup _electricHit;

    
    /// <summary>
    /// Seconds since the last sword slash sound; grows every frame in Update.
    /// </summary>
    private float _swordSlashTimer;
	// Use this for initialization
	void Start ()
    {
        GameModel.SoundsController = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
        _swordSlashTimer += Time.deltaTime;
	}

    public void PlayButtonAudio()
    {
        _buttonAudio.Play();
    }

    public void PlayElectricExplosions()
    {
        _electricExplosion.PlayRandomSound();
    }

    public void PlayElectricHits()
    {
        _electricHit.PlayRandomSound();
    }

    public void PlaySwordSlash()
    {
        // At most one slash sound plays per second: calls within a second of the last played slash
        // are dropped, and only a played sound resets the timer.
        if (_swordSlashTimer > 1)
        {
            _swordSlashGroup.PlayRandomSound();
            _swordSlashTimer = 0;
        }
    }

    public void PlaySplat()
    {
        _zombieSplatGroup.PlayRandomSound();
    }

    public void PlayKitten()
    {
        _kittens.PlayRandomSound();
    }

    public void PlayFenceDamage()
    {
        _fenceDamage.PlayRandomSound();
    }

    public void PlayZombieAttack()
    {
        _zombieAttack.PlayRandomSound();
    }

    public void PlayExplosion()
    {
        _explosions.PlayRandomSound();
    }

    public void PlayEnemySwords()
    {
        _enemySwords.PlayRandomSound();
    }

    public void PlayEnemyGrunts()
    {
        _enemyGrunts.PlayRandomSound();
    }

    public void PlayEnemyPunches()
    {
        _enemyPunches.PlayRandomSound();
    }

    public void PlayMetalClangs()
    {
        _metalClangs.PlayRandomSound();
    }

    public void PlayAttackSound(EnemyAttackSoundTypes attackSoundType)
    {
        // Invoke finds methods by name, so renaming the private combo methods below breaks these
        // calls without a compile error. Example: SwordsNGrunts plays a sword and a grunt together
        // 0.5 s later.
        switch (attackSoundType)
        {
            case EnemyAttackSoundTypes.SwordsNGrunts:
                Invoke("PlaySwordsNGrunts",0.5f);
                break;
            case EnemyAttackSoundTypes.HitWithArms:
                Invoke("PlayEnemyPunches", 0.9f);
                break;
            case EnemyAttackSoundTypes.HitWithArmsNGrunts:
                Invoke("PlayHitWithArmsNGrunts", 0.5f);
                break;
            case EnemyAttackSoundTypes.MetalClangs:
                Invoke("PlayMetalClangs", 0.9f);
                break;
            case EnemyAttackSoundTypes.ElectricHit:
                Invoke("PlayElectricHits", 0.5f);
                break;
            default:
                // Any other type plays an enemy sword sound at once, through
                // GameModel.SoundsController and without delay.
                GameModel.SoundsController.PlayEnemySwords();
                break;
        }

        
    }

    private void PlaySwordsNGrunts()
    {
        PlayEnemySwords();
        PlayEnemyGrunts();
    }

	private void PlayHitWithArms()
	{
		PlayEnemyPunches ();
	}


    /// <summary>
    /// Punches and grunts start in the same call, each from its own group.
    /// </summary>
    private void PlayHitWithArmsNGrunts()
    {
        PlayHitWithArms();
        PlayEnemyGrunts();
    }

}
