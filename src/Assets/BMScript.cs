/*
 * Shared state of a four-button sequence puzzle. The ButtonTrigger scripts advance currentButton
 * from 0 to 4 in order. A wrong press resets it and calls setBlue, and the fourth press calls
 * complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class BMScript : MonoBehaviour
{
    public Level2Complete LC;
    public GameObject Directions;
    public GameObject fill1;
    public GameObject fill2;
    public GameObject fill3;
    public GameObject fill4;

    /// <summary>
    /// Index of the next expected button; 4 means the sequence is finished.
    /// </summary>
    public int currentButton;
    public bool b1;
    public bool b2;
    public bool b3;
    public bool b4;

    public void complete() {
        LC.objectiveMet();

    }

    public void setActive() {
        Directions.SetActive(true);
    }

    public void setOff() {
        Directions.SetActive(false);
    }

    /// <summary>
    /// Repaints all four indicators blue when the sequence restarts.
    /// </summary>
    public void setBlue() {
        fill1.GetComponent<Image>().color = Color.blue;
        fill2.GetComponent<Image>().color = Color.blue;
        fill3.GetComponent<Image>().color = Color.blue;
        fill4.GetComponent<Image>().color = Color.blue;
    }

}
