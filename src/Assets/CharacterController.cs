using UnityEngine;

public class CharacterController : MonoBehaviour
{

    public float speed = 10.0f;
    public float sprintSpeed = 1000.0f;
    private float translation;
    private float straffe;

    // Start is called before the first frame update
    void Start(){
        // Only this line locks the cursor, so it stays free once escape unlocks it.
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {

        float currentSpeed = 1.0f;
        // Sprint Script

        if (Input.GetKey(KeyCode.LeftShift)) {
            currentSpeed = sprintSpeed;
        }
        else {
            currentSpeed = speed;
        }


        // Time.deltaTime makes this units per second. At speed 10 and full axis, a 0.02 s frame
        // moves 0.2 units.
        translation = Input.GetAxis("Vertical") * currentSpeed * Time.deltaTime;
        straffe = Input.GetAxis("Horizontal") * currentSpeed * Time.deltaTime;
        transform.Translate(straffe, 0, translation);

        if (Input.GetKeyDown("escape")){
            // turn on the cursor
            Cursor.lockState = CursorLockMode.None;
        }
    }
}
