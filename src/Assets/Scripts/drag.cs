/*
 * Rotates the object named grafico while the mouse is dragged from this object's collider, unless
 * the GUI's modifica flag is on. OnMouseDown and OnMouseUp toggle isRotating, and Update applies
 * each frame's movement.
 */
using UnityEngine;

public class drag : MonoBehaviour
{
    private float sensitivity;
    private Vector3 mouseReference;
    private Vector3 mouseOffset;
    private Vector3 rotation;
    private bool isRotating;

    public GameObject guit;

    void Start()
    {
        sensitivity = 0.4f;
        rotation = Vector3.zero;


    }

    void Update()
    {
        guit = GameObject.Find("GUI");
        ExampleClass gui = guit.GetComponent<ExampleClass>();

        // while the mouse button is held and editing is off, rotate the graph
        if (isRotating == true & gui.modifica == false)
        {

            // offset
            mouseOffset = (Input.mousePosition - mouseReference);

            // apply rotation
            rotation.x = -(mouseOffset.y * sensitivity) * 2;
            // Vertical drag turns about x at twice the rate of horizontal drag about y. Moving 10
            // px right and 5 px up gives a rotation of (-4, 4, 0) degrees.
            rotation.y = (mouseOffset.x * sensitivity) ;

            GameObject.Find("grafico").transform.Rotate(rotation);

            // update mouseReference
            mouseReference = Input.mousePosition;

        }
    }
    void OnMouseDown()
    {
        isRotating = true;
        // rotating flag
        // store mouse
        mouseReference = Input.mousePosition;
    }

    void OnMouseUp()
    {
        isRotating = false;
    }
}
