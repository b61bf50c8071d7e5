using UnityEngine;

/// <summary>
/// Base for state machines. Subclasses override the three hooks, which Start, Update and
/// FixedUpdate call.
/// </summary>
public class FSM : MonoBehaviour
{
    public Animator enemyAnimator;
    public int attackDamage = 20;
    public int maxHealth = 100;

    public float attackRange = 0.5f;

    protected float elapsedTime;

    //player's transform
    protected Transform playerTransform;
    protected Vector3 destPos;
    public int currentHealth;
    public Transform attackPoint;
    public LayerMask playerLayer;

    protected virtual void Initialize() { }
    protected virtual void FSMUpdate() { }
    protected virtual void FSMFixedUpdate() { }

    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    //Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }

    /// <summary>
    /// Follows the physics step, so it may run zero or several times in one rendered frame.
    /// </summary>
    void FixedUpdate()
    {
        FSMFixedUpdate();
    }
}
