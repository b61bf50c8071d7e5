using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollow : MonoBehaviour
{

    public GameObject player;
    public float cameraHeight = 15.0f;

    // Start is called before the first frame update
    void Start() {}
    // Update is called once per frame
    void Update(){
        Vector3 pos = player.transform.position;
        // Keeps the camera cameraHeight units straight above the player each frame and leaves its
        // rotation alone.
        pos.y += cameraHeight;
        transform.position = pos;
    }
}
