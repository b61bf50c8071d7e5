using UnityEngine;

public class FinalLevelComplete : MonoBehaviour
{
    private bool levelCompleted;
    /// <summary>
    /// The exit stays shut until objectiveMet. Update copies the flag, so it takes effect from the
    /// next Update.
    /// </summary>
    private bool condition = false;

    // Start is called before the first frame update
    void Start()
    {
        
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
        if (levelCompleted)
        {
            // Goes back to build index 0, where gameInfo clears the run once level 4 is recorded.
            Application.LoadLevel(0);
        }
    }

    public void objectiveMet() {
        this.condition = true;
    }
}
