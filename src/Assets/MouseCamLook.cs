using UnityEngine;

public class MouseCamLook : MonoBehaviour
{

    public GameObject character;
    // look sensitivity
    [SerializeField]
    public float sensitivity = 5f;
    [SerializeField]
    public float smoothing = 2f;

    private Vector2 mouseLook;
    private Vector2 smoothV;


    // Start is called before the first frame update
    void Start()
    {
        // Must be a child. The parent is the body that yaws left and right.
        character = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        //md replaces mouse delta, md is raw mouse input but we scale it with the sensitivity and smoothing to get better mouse movement
        Vector2 md = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
        // Raw delta is scaled by sensitivity times smoothing, then Lerp moves 1/smoothing of the
        // way. With 5 and 2, a delta of 1 becomes 10 and smoothV covers half the gap.
        md = Vector2.Scale(md, new Vector2(sensitivity * smoothing, sensitivity * smoothing));
        // Lerp makes movement faster or slower but not instant. helps with smoothing, the number we lerp to stays the same
        smoothV.x = Mathf.Lerp(smoothV.x, md.x, 1f / smoothing);
        smoothV.y = Mathf.Lerp(smoothV.y, md.y, 1f / smoothing);
        // Running total in degrees: y pitches this camera, x yaws the parent.
        mouseLook += smoothV;
        // x is left and right, y is up and down. quaternion rotates the camera around a given axis
        transform.localRotation = Quaternion.AngleAxis (-mouseLook.y, Vector3.right);
        character.transform.localRotation = Quaternion.AngleAxis(mouseLook.x, character.transform.up);

    }

}
