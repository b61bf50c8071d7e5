using UnityEngine;

public class instantiateTracker : MonoBehaviour
{
    public GameObject informationTracker;
    public GameObject it;

    // Start is called before the first frame update
    void Start()
    {
        informationTracker = GameObject.Find("informationTracker");
        // Keeps a single tracker. The clone is renamed because Instantiate appends "(Clone)" and
        // Find looks up the exact name.
        if (informationTracker == null) {
            Instantiate(it).name = "informationTracker";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
