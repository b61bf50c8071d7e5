using UnityEngine;

public class cameraAroundPlayer : MonoBehaviour
{

    public float speed = 0.0f;

    // Update is called once per frame
    void Update()
    {
       // Turns around the vertical axis at speed degrees per second. The default 0 keeps it still.
       transform.Rotate(0, 1 * speed * Time.deltaTime, 0);
    }
}
