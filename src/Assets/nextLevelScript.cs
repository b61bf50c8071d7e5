/*
 * Draws a centred Next Level button that counts presses in a static counter shared by every
 * instance across scene loads. It loads scene 3 when the count reaches exactly 2 and scene 1
 * otherwise.
 */
using UnityEngine;

public class nextLevelScript : MonoBehaviour
{

    public int buttonWidth;
    public int buttonHeight;

    private int origin_x;
    private int origin_y;

    public static int numLevels = 0;
    // Start is called before the first frame update
    void Start()
    {
        buttonWidth = 200;
        buttonHeight = 50;
        // On a 1920x1080 screen, origin_x = 960 - 100 = 860 and origin_y = 540 - 100 = 440, so the
        // button is drawn at y = 440 + 120 = 560.
        origin_x = Screen.width / 2 - buttonWidth / 2;
        origin_y = Screen.height / 2 - buttonHeight * 2;

    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(origin_x, origin_y + buttonHeight * 2 + 20, buttonWidth, buttonHeight), "Next Level")) {
            numLevels += 1;
            print("Completed Levels: " + numLevels);
            if (numLevels == 2) {
                print("Go to boss room");
                Application.LoadLevel(3);
            }
            else{
                Application.LoadLevel(1);
            }
        }   
    }
}
