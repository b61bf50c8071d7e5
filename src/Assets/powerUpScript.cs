/*
 * One-use pickup. When a collider tagged Player enters, val picks the effect on the player's
 * Combat: 0 halves health, 1 restores full health, and 2 adds 20 attack damage. The pickup then
 * destroys itself.
 */
using UnityEngine;

public class powerUpScript : MonoBehaviour
{

    public GameObject playerChar;
    public int val;

    // Start is called before the first frame update
    void Start()
    {
        // The effect targets the object found by tag here, not the collider that enters.
        playerChar = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            switch(val)
            {
                case 0: 
                    print("Reduce hp by half");
                    this.playerChar.GetComponent<Combat>().changeHealth();
                    break;
                case 1:
                    print("Heal All Health");
                    this.playerChar.GetComponent<Combat>().resetHealth();
                    break;
                case 2:
                    print("Increase dmg by 20");
                    this.playerChar.GetComponent<Combat>().incDmg(20);
                    break;

            }
            // Runs for any val, so a value outside 0 to 2 still consumes the pickup with no
            // effect.
            Destroy(this.gameObject);
        }
    }
}
