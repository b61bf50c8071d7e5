/*
 * Level exit trigger. Once EnemyTracker3 calls objectiveMet after every enemy child is gone, the
 * next Update latches levelCompleted. Entering the trigger after that loads the level chosen by
 * gameInfo.
 */
using UnityEngine;

public class Level3Complete : MonoBehaviour
{
    private bool levelCompleted;
    private bool condition = false;
    public GameObject informationTracker;

    // Start is called before the first frame update
    void Start()
    {
        informationTracker = GameObject.Find("informationTracker");
    }

    // Update is called once per frame
    void Update()
    {
        if (condition) {
            levelCompleted = true;
        }
        
    }
    private void OnTriggerEnter(Collider collider)
    {
        Debug.Log("Entered Trigger");
        // Any collider entering counts, not only the player.
        if (levelCompleted)
        {
            Application.LoadLevel(informationTracker.GetComponent<gameInfo>().returnUnusedLevel());
        }
    }

    public void objectiveMet() {
        condition = true;
    }
}
