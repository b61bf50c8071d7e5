/*
 * Moves a Rigidbody character from raw axis input in FixedUpdate, and drives the walk animation
 * flag from key presses in Update.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Animator animator;
    public float movementSpeed = 5.0f;
    Vector3 movement;
    Rigidbody rigidbody;

    public void Awake() {
      rigidbody = GetComponent <Rigidbody>();
    }

    // used for animations
    public void Update() {

        if (Input.GetKeyDown("w") || Input.GetKeyDown("s") || Input.GetKeyDown("a") || Input.GetKeyDown("d")) {
            animator.SetBool("walk",true);
        }

        else if (Input.GetKeyUp("w") || Input.GetKeyUp("s") || Input.GetKeyUp("a") || Input.GetKeyUp("d")) {
            animator.SetBool("walk",false);
        }

    }

    // used for dynamic movement
    public void FixedUpdate() {
        // Both axes are negated, so forward input moves along negative z and right input along
        // negative x.
        float h = Input.GetAxisRaw("Horizontal") * -1;
        float v = Input.GetAxisRaw("Vertical") * -1;
        MoveCharacter(h, v);
    }

  public void MoveCharacter(float horizontal, float vertical) {
       movement.Set(horizontal, 0f, vertical);
       // A zero vector is skipped, so the body keeps its facing when no key is held.
       if(horizontal != 0f || vertical != 0f){
       rigidbody.MoveRotation(Quaternion.LookRotation(movement));
       }
       // Normalizing keeps diagonal speed equal to straight speed: input (1,0,1) moves 5 *
       // deltaTime, not about 7.07 * deltaTime.
       movement = movement.normalized * movementSpeed * Time.deltaTime;
       rigidbody.MovePosition(transform.position + movement);
   }
}
