/*
 * A broken turret that the player repairs by standing in its trigger, after which it switches to
 * firing. Update calls whichever state method _action holds, and the broken state only fades the
 * repair sound in or out through _actionRepairSound, which trigger enter and exit swap. While the
 * player stays inside, the repair fill grows until _repair passes 1. StartFixed then enables
 * rotation, muzzle flash and the damage area, and counts the turret in GameModel.FixedTurrets.
 */
using UnityEngine;

public class Turret : MonoBehaviour
{
    [SerializeField]
    private Rotate _rotate;

    private System.Action _action;

    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private GameObject _muzzleFlash;

    [SerializeField]
    private GameObject _damageTrigger;

    [SerializeField]
    private GameObject _repairUI;

    [SerializeField]
    private Transform _fillTransform;

    private float _repair;

    [SerializeField]
    private GameObject _arrow;

    [SerializeField]
    private AudioSource _repairAudio;

    /// <summary>
    /// Local y scale of the fill bar at full repair; the bar is lerped from 0 up to this value.
    /// </summary>
    private float _fillMax = 0.6262982f;

    private System.Action _actionRepairSound;

    /// <summary>
    /// Reset in Update, so only the first OnTriggerStay call between two Update calls adds repair
    /// progress.
    /// </summary>
    private int counter = 0;

	// Use this for initialization
	void Start ()
    {
        _repairAudio.volume = 0;
        _actionRepairSound = RepairSoundActionOff;

        StartBroken();
        
        // If any turret has already been fixed, the arrow hint is hidden at spawn.
        if (GameModel.FixedTurrets > 0)
        {
            _arrow.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        counter = 0;
        _action();
	}

    private void ActionBroken()
    {
        _actionRepairSound();
    }

    private void ActionFixed()
    { }
    
    private void StartBroken()
    {
        _action = ActionBroken;
        _animator.Play("broken", 0, 0);
        _rotate.enabled = false;
        _muzzleFlash.SetActive(false);
        _damageTrigger.SetActive(false);
        _repairUI.SetActive(false);
    }

    private void StartFixed()
    {
        _action = ActionFixed;
        _animator.Play("gun1", 0, 0);
        _rotate.enabled = true;
        _muzzleFlash.SetActive(true);
        _damageTrigger.SetActive(true);

        _repairUI.SetActive(false);

        GameModel.FixedTurrets++;
        _repairAudio.volume = 0;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The delegate comparison matches because both sides hold the same method on this
        // instance.
        if ((other.tag == "Player") && (_action == ActionBroken))
        {
            if (!_repairUI.activeSelf)
            {
                _arrow.SetActive(false);
                _repairUI.SetActive(true);
            }
            _actionRepairSound = RepairSoundActionOn;
        }
    }

    private void OnTriggerStay(Collider other)
    {

        if ((other.tag == "Player") && (_action == ActionBroken))
        {
            counter++;
            if (counter < 2)
            {
                Vector3 fillScale = _fillTransform.localScale;
                fillScale.y = Mathf.Lerp(0, _fillMax, _repair);
                _fillTransform.localScale = fillScale;

                // Each counted call adds 0.2 × deltaTime; the fill drawn above uses the value from
                // before this increment.
                _repair += Time.deltaTime * 0.2f;

                if (_repair > 1)
                {
                    StartFixed();
                }
            }
        }



    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _actionRepairSound = RepairSoundActionOff;
        }
    }

    private void RepairSoundActionOn()
    {
        // Volume climbs by deltaTime per frame until it reaches at least 0.8, so fading in takes
        // under a second.
        if (_repairAudio.volume < 0.8f)
        {
            _repairAudio.volume += Time.deltaTime;
        }
    }

    private void RepairSoundActionOff()
    {
        if (_repairAudio.volume > 0)
        {
            _repairAudio.volume -= Time.deltaTime;
        }
    }
}
