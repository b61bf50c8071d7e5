/*
 * Player combat: Space swings at most once every two seconds, damaging each collider on
 * enemyLayers within attackRange of the attack point through EnemySimpleFSM. Enemies and pickups
 * change this health through takeDamage, resetHealth, changeHealth and incDmg, and each health
 * change is mirrored to the healthBar UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Combat : MonoBehaviour
{
    public Animator animator;

    public int maxHealth = 100;
    public int currentHealth;

    public int attackDamage = 40;
    public float attackRange = 0.5f;
    public Transform attackPoint;
    public LayerMask enemyLayers;
    private float lastTime;


    public GameObject UI;
    public healthBar healthBar;
    public GameObject HealthBarUI;
    // Start is called before the first frame update
    void Start() {
        UI = GameObject.Find("UI");
        // Takes the first child of the first child of the object named UI, which must carry a
        // healthBar component.
        HealthBarUI = UI.transform.GetChild(0).gameObject;
        HealthBarUI = HealthBarUI.transform.GetChild(0).gameObject;
        currentHealth = maxHealth;
        lastTime = Time.time;
        this.healthBar = HealthBarUI.GetComponent<healthBar>();
        this.healthBar.setValues(maxHealth);

        // The attack point is the fourth child of this object, overriding any inspector value.
        attackPoint = this.gameObject.transform.GetChild(3).transform;
        animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Cooldown: after an attack at t = 10, the next one is allowed only once Time.time passes
        // 12.
        if (Input.GetKeyDown(KeyCode.Space) && (Time.time - lastTime) > 2.0f) {
            Attack();
            lastTime = Time.time;
        }
    }

    void Attack(){
        animator.SetTrigger("Attack");

        Collider[] hitEnemies = Physics.OverlapSphere(attackPoint.position, attackRange, enemyLayers);

        foreach(Collider enemy in hitEnemies){
            // Every collider that is hit must have EnemySimpleFSM on its own object.
            enemy.GetComponent<EnemySimpleFSM>().UpdateTakeDamageState(attackDamage);
            Debug.Log(enemy.name + " is hit");
        }
    }

    void OnDrawGizmosSelected() {
        if (attackPoint == null)
            return;

        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }
    public void takeDamage(int damage) {
        currentHealth -= damage;
        if (currentHealth <= 0)
        {
            // Health at or below 0 reloads build index 0, and the health bar update below still
            // runs.
            Application.LoadLevel(0);
        }
        this.healthBar.updateHealth(this.currentHealth);
    }

    public void resetHealth() {
        this.currentHealth = maxHealth;
        this.healthBar.updateHealth(this.currentHealth);
    }

    public void changeHealth() {
        // Integer division rounds down, so 75 becomes 37 and 1 becomes 0 without triggering the
        // reload.
        this.currentHealth /= 2;
        this.healthBar.updateHealth(this.currentHealth);
    }

    public void incDmg(int dmg) {
        this.attackDamage += dmg;
    }
}
