using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Animator enemyAnimator;
    public int attackDamage = 20;
    public int maxHealth = 100;
    private int currentHealth;

    public float attackRange = 0.5f;
    public Transform attackPoint;
    public LayerMask playerLayer;

    public GameObject player;
    public float lastTime;

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        lookAtPlayer();
    }

    /// <summary>
    /// Damage may push health below zero. At zero or below the enemy is destroyed.
    /// </summary>
    public void takeDamage(int damage) {
        currentHealth -= damage;
        if (currentHealth <= 0)
        {
            Debug.Log("I died!");
            Destroy(this.gameObject);
        }
    }

    public void stateMachine() {
    }

    public void walk() {

    }

    public void idle() {

    }

    public void attack() {

    }

    // This method will constantly make sure the enemy is facing the player.
    public void lookAtPlayer() {
        Vector3 LookDirection = player.transform.position - this.transform.position;
        // Zeroing y keeps the enemy upright, turning only around the vertical axis.
        LookDirection.y = 0;
        Quaternion PlayerRotation = Quaternion.LookRotation(LookDirection);
        // Slerp with t = 1 returns the target itself, so the turn is instant.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, PlayerRotation, 1);
    }
}
