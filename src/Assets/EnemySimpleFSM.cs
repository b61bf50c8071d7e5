using UnityEngine;

/// <summary>
/// Each frame curState picks the behaviour. Combat deals damage through UpdateTakeDamageState.
/// </summary>
public class EnemySimpleFSM : MonoBehaviour
{

    public enum FSMState
    {
        Idle,
        Attack,
       	Chase,
        TakeDamage,
        Dead,
    }
    public FSMState curState = FSMState.Idle; //current state

    private float curSpeed = 2.5f; //current moving speed
    private float curRotSpeed = 2.0f; //current rotation speed
    public GameObject gameManager;
    public GameObject player;
    public Animator enemyAnimator;
    public int attackDamage = 10;
    public int maxHealth = 100;

    public float attackRange = 0.5f;

    //Current Transform and enemy's target transform
    protected Transform playerTransform;
    protected Vector3 destPos;

    protected float elapsedTime;

    public int currentHealth;
    public Transform attackPoint;
    public LayerMask playerLayer;

    void Start()
    {
        curState = FSMState.Idle;
        curSpeed = 2.5f;
        curRotSpeed = 2.0f;

        // Counts from Start, so the first attack waits 5 seconds after the enemy spawns.
        elapsedTime = Time.time; //For Shoot rate

        GameObject objPlayer = GameObject.FindGameObjectWithTag("Player");
        playerTransform = objPlayer.transform;

        if (!playerTransform)
            print("Player doesn't exist.. Please add one with Tag named 'Player'");
        currentHealth = maxHealth;
    }

    void Update()
    {
        FSMUpdate();
    }

    //A simple Finite State Machine using Switch Statement
    void FSMUpdate()
    {
        switch (curState)
        {
            case FSMState.Idle:
                UpdateIdleState();
                break;
            case FSMState.Chase:
                UpdateChaseState();
                break;
            case FSMState.Attack:
                UpdateAttackState();
                break;
            case FSMState.TakeDamage:
                // UpdateTakeDamageState always leaves TakeDamage before returning. This branch
                // runs only if curState is set to it elsewhere, and it then deals a fixed 40 each
                // frame.
                UpdateTakeDamageState(40);
                break;
            case FSMState.Dead:
                UpdateDeadState();
                break;
        }
    }

    protected void UpdateIdleState()
    {
        curState = FSMState.Idle;
        enemyAnimator.SetBool("seesPlayer", false);

        // Check if the enemy has LoS of player
        // If enemy has LoS, it will be in Chase state.
        if (Vector3.Distance(transform.position, playerTransform.position) < 13.0f)
        {
            // 13 units is the sight radius. Chase gives up at the same distance, so the two states
            // share one boundary.
            curState = FSMState.Chase;
        }
    }

    protected void UpdateChaseState()
    {
        // Set the target position as the player position
        destPos = playerTransform.position;
        // Get distance between player and current enemy
        float dist = Vector3.Distance(transform.position, playerTransform.position);
        // At 13 or more the enemy drops to Idle, at 3 or less it switches to Attack. Either way it
        // still steps toward the player this frame.
        if (dist >= 13.0f)
        {
            enemyAnimator.SetBool("seesPlayer", false);
            //idle state if enemy doesn't have LoS of player
            curState = FSMState.Idle;
        }
        else if (dist <= 3)
        {
            //then transition to Attack state
            curState = FSMState.Attack;
        }

        // Go Towards the player
        // rotate to look at the player
        transform.LookAt(destPos, Vector3.up);
        // Go towards the player
        transform.position += transform.forward * curSpeed * Time.deltaTime;
        enemyAnimator.SetBool("seesPlayer", true);
    }

    protected void UpdateAttackState()
    {
        // Get distance between player and current enemy
        float dist = Vector3.Distance(transform.position, playerTransform.position);
        // rotate to look at the player
        transform.LookAt(destPos, Vector3.up);
        enemyAnimator.SetBool("seesPlayer", false);

        // One attack every 5 seconds, and the Chase check only runs on frames without an attack.
        // Attack starts at 3 units and ends above 4, so the state does not flip at one edge.
        if ((Time.time - elapsedTime) > 5.0f)
        {
            Attack();
            elapsedTime = Time.time;
        }
        else if (dist > 4)
        {
            curState = FSMState.Chase;
        }
    }

    public void UpdateTakeDamageState(int attackDamage)
    {
        if (curState == FSMState.Dead)
            return; // Dead animation can't be reversed

        // Health may go below zero.
        curState = FSMState.TakeDamage;
        currentHealth -= attackDamage;

        //Process Damage function also check the hp
        enemyAnimator.SetTrigger("isHit");
        if (currentHealth <= 0)
        {
            // Destroy waits until the end of the frame, so the remaining lines still run.
            UpdateDeadState();
            curState = FSMState.Dead;
            Destroy(this.gameObject);
            UpdateDeadState();
        }
        else
        { //else transition to idle
            // A surviving enemy goes through Idle, which switches to Chase at once within 13
            // units.
            UpdateIdleState();
        }
    }

    public void Attack()
    {
        enemyAnimator.SetTrigger("canAttack");
        // Every collider on playerLayer inside the sphere needs a Combat component.
        Collider[] hitPlayer = Physics.OverlapSphere (attackPoint.position, attackRange, playerLayer);
        foreach (Collider player in hitPlayer){
        	player.GetComponent<Combat>().takeDamage(attackDamage);
       		Debug.Log(player.name + " is hit");
        }

    }

    public void UpdateDeadState()
    {
        curState = FSMState.Dead;
        enemyAnimator.SetBool("isDead", true);
        // Disabling stops Update, so FSMUpdate cannot run again before the pending Destroy.
        this.enabled = false;

        Destroy(this.gameObject);
    }

    void OnDrawGizmosSelected() {
        if (attackPoint == null)
            return;

        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }
}
