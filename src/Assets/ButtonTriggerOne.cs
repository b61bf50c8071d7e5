using UnityEngine;
using UnityEngine.UI;

public class ButtonTriggerOne : MonoBehaviour
{
    public BMScript BM;
    public GameObject fill;


    /// <summary>
    /// Runs every physics step while the player stays inside, but only acts on a frame where F went
    /// down.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        // Checks to see if anything holding the script is tagged with Player and makes sure that you are pressing F before
        // checking to see if the button has been completed
        if (other.gameObject.tag == "Player" && Input.GetKeyDown(KeyCode.F))
        {
            // if button objective hasn't been completed,
            if (BM.currentButton == 0)
            {
                // Button one is accepted only as the first press, turning 0 into 1.
                BM.currentButton++;
                setGreen();
                BM.b1 = true;
                return;
            }
            else if (BM.currentButton != 4 && BM.b1 == false)
            {
                // Pressed out of order and not already lit: restart from zero and turn all fills
                // blue. Presses are ignored once currentButton reaches 4.
                BM.currentButton = 0;
                BM.b1 = false;
                BM.b2 = false;
                BM.b3 = false;
                BM.b4 = false;
                BM.setBlue();
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            BM.setActive();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            BM.setOff();
        }
    }

    public void setGreen()
    {
        fill.GetComponent<Image>().color = Color.green;
    }

}
