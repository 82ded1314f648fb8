/*
 * Handles a click on a cell when the GUI's leva flag is on. It builds the generator string
 * ";(x,y,z)" from pos and appends it to ideale, or to the conversione2 form of ideale when brack
 * is set. It keeps the result only if the first three entries from finito are true.
 */
using UnityEngine;
using System;

public class boxe : MonoBehaviour
{
    public Vector3 pos;
    public GameObject guit;
    void OnMouseDown()
    {
        guit = GameObject.Find("GUI");
        ExampleClass gui = guit.GetComponent<ExampleClass>();
        int[] first = new int[3];

        // The casts truncate toward zero, so a pos of (2.7, 1, -0.5) gives "(2,1,0)".
        first[0] = (int)(pos.x);
        first[1] = (int)(pos.y);
        first[2] = (int)(pos.z);


        if (gui.leva == true)
        {
            String generatore = ";(" + first[0].ToString() + "," + first[1].ToString() + "," + first[2].ToString() + ")";
            String ideal;
            if (gui.brack == false)
            {
                ideal = gui.ideale + generatore;
            }
            else
            {
                ideal = gui.conversione2(gui.ideale) + generatore;

            }
            ideal = gui.pulisci(ideal);
            int[,] gens = gui.generatori(ideal).generators;
            if (gui.finito(gens)[0] == true & gui.finito(gens)[1] == true & gui.finito(gens)[2] == true)
            {
                gui.ideale = ideal;
                gui.done = false;
            }

        }

    }
}
