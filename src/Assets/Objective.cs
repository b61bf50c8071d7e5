using UnityEngine;
using UnityEngine.UI;

public class Objective : MonoBehaviour
{
    public GameObject objectiveTextBox;
    public Text text;
    public GameObject enemyTracker;

    // Start is called before the first frame update
    void Start()
    {
        // The text box must be this object's third child (index 2).
        objectiveTextBox = this.gameObject.transform.GetChild(2).gameObject;
        text = objectiveTextBox.GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame from enemyTracker's tag.
        text.text = "Player Tag: " + enemyTracker.tag;
    }
}
