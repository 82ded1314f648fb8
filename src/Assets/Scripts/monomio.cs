/*
 * When add is on, a click removes a generator from the GUI's ideale, using the pos of the parent's
 * monomio. It keeps the result only if the first three entries from finito are true.
 */
using UnityEngine;
using System;

public class monomio : MonoBehaviour
{
    public Vector3 pos;
    public GameObject guit;
    void OnMouseDown()
    {
        guit = GameObject.Find("GUI");
        ExampleClass gui = guit.GetComponent<ExampleClass>();

        if (gui.add == true)
        {
            Vector3 poss = transform.parent.GetComponent<monomio>().pos;
            int[] first = new int[3];

            first[0] = (int)(poss.x);
            first[1] = (int)(poss.y);
            first[2] = (int)(poss.z);

            String generatore = ";(" + first[0].ToString() + "," + first[1].ToString() + "," + first[2].ToString() + ")";
            String ideal;
            if (gui.brack == false)
            {
                // The leading ";" lets an entry at the start of ideale match as well:
                // "(1,0,0);(2,1,0)" minus ";(1,0,0)" becomes ";(2,1,0)". Replace drops every copy.
                ideal = (";" + gui.ideale).Replace(generatore, "");
            }
            else
            {
                ideal = (";" + gui.conversione2(gui.ideale)).Replace(generatore, "");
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
