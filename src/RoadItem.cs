/*
 * Turns a roadside prop into loose debris once damage from player attacks or power attacks pushes
 * Health below zero. Destroy runs only once. It removes helper components and widens the
 * transparency trigger, then spawns a visual explosion, releases and pushes the rigidbody, swaps
 * in destroyed materials, counts the item by type and retags it as Debris. FinalDestroy runs 0.02
 * seconds later, reapplies the materials and removes only this component, so the debris remains
 * but takes no more damage.
 */
using UnityEngine;

public class RoadItem : MonoBehaviour {

    public Transform TransparentTrigger;
    TransparentItemTrigger _transparentRoadItemTrigger;

    public float Health = 1f;
    public bool LimitRotationNearScreen;
    [SerializeField]
    private float _debrisDestroyTime = 0.5f;

    [SerializeField]
    private bool _destructible = true;

    [SerializeField]
    Material _materialDestroyed;

    [SerializeField]
    Renderer[] _renderers;

    int explForce = 170;

    [SerializeField]
    private Rigidbody _rigidBody;

    [SerializeField]
    DestroyThisOnCollision _destroyOverlapping;

    [SerializeField]
    DestroyObjectsNearScreen _destroyObjectsNearScreen;

    [SerializeField]
    RoadItemTypes _roadItemType;
    bool _destroyed;

    [SerializeField]
    bool _addDestroyTimerToDebris;


	// Use this for initialization
	void Start () {
        if (TransparentTrigger != null)
        {
            _transparentRoadItemTrigger = TransparentTrigger.GetComponent<TransparentItemTrigger>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}


    /// <summary>
    /// Destruction needs Health strictly below zero: at the default 1, one hit of 2 leaves -1 and
    /// destroys the prop, while reaching exactly 0 does not.
    /// </summary>
    public void OnDamage(float amount)
    {
        
        if (_destructible)
        {
            Health -= amount;
            if (Health < 0f)
            {
                Destroy();
            }
        }
    }

    void Destroy()
    {

        // Trigger stay events can keep dealing damage every physics step after Health is negative,
        // so later calls must return here.
        if (_destroyed) return;

        _destroyed = true;

        if (_destroyOverlapping != null)
        {
            Destroy(_destroyOverlapping);
        }

        if (_destroyObjectsNearScreen != null)
        {
            Destroy(_destroyObjectsNearScreen);
        }

        if (TransparentTrigger != null)
        {

            if (_transparentRoadItemTrigger != null)
            {
                _transparentRoadItemTrigger.SetMaterialsDestroyed();
                _transparentRoadItemTrigger.gameObject.AddComponent<UpdateTransparentTriggerPosition>().Init(transform);
            }
            TransparentTrigger.localScale = new Vector3(TransparentTrigger.localScale.x * 3f, TransparentTrigger.localScale.y, TransparentTrigger.localScale.z);
        }

        GameFactory.CreateGameObject("Game/ExplosionVisualOnly", transform.position, Quaternion.identity);
        _rigidBody.mass = 2f;

        _rigidBody.isKinematic = false;
        _rigidBody.useGravity = true;
        // Each force axis is a random fraction of explForce, with y tripled, so the upward push
        // ranges from 0 to 510 while x and z range from 0 to 170.
        _rigidBody.AddForce(explForce * Random.value, explForce * Random.value * 3, explForce * Random.value);

        SetDestroyedMaterial();
        GameModel.IncreaseDestroyedItemCount(_roadItemType);
        gameObject.tag = "Debris";
        if (_addDestroyTimerToDebris)
        {
            var t = gameObject.AddComponent<DestroyAfterTime>();
            t.TimerMax = _debrisDestroyTime;
        }

        Invoke("FinalDestroy", 0.02f);
    }

    void FinalDestroy()
    {
        SetDestroyedMaterial();
        Destroy(this);
    }

    /// <summary>
    /// Uses the transparent destroyed material if the trigger currently reports IsTransparent, and
    /// the opaque one otherwise or when there is no trigger. Null renderer entries are skipped. A
    /// renderer with several materials gets a two-element array, so slots past the second are
    /// dropped.
    /// </summary>
    void SetDestroyedMaterial()
    {

        bool isTrans = false;
        if (_transparentRoadItemTrigger != null)
        {
            isTrans = _transparentRoadItemTrigger.IsTransparent;
        }
        if (!isTrans)
        {

            for (int i = 0; i < _renderers.Length; i++)
            {

                if (_renderers[i] != null)
                {
                    _renderers[i].material = MaterialRefrences.Instance.MaterialDestroyed;
                    if (_renderers[i].materials.Length > 1)
                    {
                        _renderers[i].materials = new Material[2] { MaterialRefrences.Instance.MaterialDestroyed, MaterialRefrences.Instance.MaterialDestroyed };
                    }
                }
            }
        }
        else
        {

            for (int i = 0; i < _renderers.Length; i++)
            {

                if (_renderers[i] != null)
                {
                    _renderers[i].material = MaterialRefrences.Instance.MaterialDestroyedTransparent;
                    if (_renderers[i].materials.Length > 1)
                    {
                        _renderers[i].materials = new Material[2] { MaterialRefrences.Instance.MaterialDestroyedTransparent, MaterialRefrences.Instance.MaterialDestroyedTransparent };
                    }
                }
            }

        }
        
    }

    void OnTriggerEnter(Collider other)
    {

        ProcessTrigger(other);
    }

    void OnTriggerStay(Collider other)
    {

        ProcessTrigger(other);
    }

    /// <summary>
    /// Touching the Player counts only while GameModel.PlayerAttacking is true, but a PowerAttack
    /// object always deals damage. Both deal 2, enough to destroy a prop at default Health in one
    /// hit.
    /// </summary>
    void ProcessTrigger(Collider other)
    {
        if (GameModel.PlayerAttacking && other.gameObject.tag == "Player")
        {
            OnDamage(2);
        }
        if (other.gameObject.tag == "PowerAttack")
        {
            OnDamage(2); 
        }
    }
}
