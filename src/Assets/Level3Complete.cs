using UnityEngine;

public class Level3Complete : MonoBehaviour
{
    private bool levelCompleted;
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
            Application.LoadLevel(3);
        }
    }

    public void objectiveMet() {
        condition = true;
    }
}
