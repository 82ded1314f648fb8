/*
 * When add and duedim are both on, a click appends ";(1,0,0)" to the GUI's ideale and passes it
 * through pulisci, with no finito check.
 */
using UnityEngine;

public class duedimensional : MonoBehaviour
{
    public Vector3 pos;
    public GameObject guit;

    private void OnMouseDown()
    {
        guit = GameObject.Find("GUI");
        ExampleClass gui = guit.GetComponent<ExampleClass>();

        if (gui.add == true & gui.duedim == true)
        {
            gui.ideale = gui.ideale + ";(1,0,0)";
            gui.ideale = gui.pulisci(gui.ideale);
        }
    }
}
