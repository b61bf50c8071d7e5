/*
 * Draws a centred Play! button that loads whichever level the gameInfo component on the
 * informationTracker object returns.
 */
using UnityEngine;

public class playButton : MonoBehaviour
{

    public int buttonWidth;
    public int buttonHeight;

    private int origin_x;
    private int origin_y;

    public GameObject informationTracker;

    // Start is called before the first frame update
    void Start()
    {
        buttonWidth = 200;
        buttonHeight = 50;
        origin_x = Screen.width / 2 - buttonWidth / 2;
        origin_y = Screen.height / 2 - buttonHeight * 2;
        // Looked up by name once here; instantiateTracker creates an object with this name when
        // none exists.
        informationTracker = GameObject.Find("informationTracker");
    }
    void OnGUI() 
    {
        if (GUI.Button(new Rect(origin_x, origin_y + buttonHeight * 2 + 20, buttonWidth, buttonHeight), "Play!")) {
            Application.LoadLevel(informationTracker.GetComponent<gameInfo>().returnUnusedLevel());
        }   
    }
}
