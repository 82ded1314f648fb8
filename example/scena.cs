// The example program: plays Unity's part for IBTVI on the stand-in in stubs/UnityEngine. It builds the scene that the
// scripts expect, runs the frames and takes the user's input from standard input, one command a frame:
// click NAME [N], type N TEXT, scroll V, pick X Y Z, drag DX DY. After each command it prints what the user sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class scena
{
    /// <summary>
    /// The object that carries ExampleClass; only this object receives OnGUI in each frame.
    /// </summary>
    public GameObject gui;
    /// <summary>
    /// The graph's root, with the drag script; scelto and schermo look only at its direct children.
    /// </summary>
    public GameObject grafico;
    public ExampleClass esempio;
    /// <summary>
    /// The clipboard as last printed, so schermo prints it only when a script has changed it.
    /// </summary>
    private string appunti = GUIUtility.systemCopyBuffer;

    /// <summary>
    /// Prints the first screen, then runs one frame for each line of standard input until the input
    /// ends, echoing each line after "&gt; ".
    /// </summary>
    public static void Main()
    {
        scena s = new scena();
        Console.WriteLine(s.schermo());
        string riga;
        while ((riga = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + riga);
            Console.WriteLine(s.fotogramma(riga));
        }
    }

    public scena()
    {
        // loading the scene replaces the one before
        foreach (GameObject vecchio in GameObject.scene.ToArray())
        {
            // Destroy removes the object from GameObject.scene, so the loop walks a copy of that
            // list.
            Object.Destroy(vecchio);
        }
        gui = new GameObject("GUI");
        esempio = gui.AddComponent<ExampleClass>();
        foreach (FieldInfo campo in typeof(ExampleClass).GetFields())
        {
            if (campo.FieldType == typeof(Texture))
            {
                // Each Texture field gets a texture named after the field, so the button drawn
                // with it shows in schermo as [fieldname] and "click fieldname" can find it.
                campo.SetValue(esempio, new Texture { name = campo.Name });
            }
            else if (campo.FieldType == typeof(GameObject) && campo.Name.Length == 2)
            {
                // the glyphs x0..x9, xx, xy, xz
                campo.SetValue(esempio, prefab(campo.Name, typeof(monomio), typeof(look)));
            }
        }
        // These copy values that the loop above has just set into other fields, so they must come
        // after it.
        esempio.cartella = esempio.cart;
        esempio.tast = esempio.tastieri;
        esempio.label = esempio.noparente;
        esempio.spazzatura = esempio.trash;
        esempio.duedimxy = esempio.axy;
        esempio.duedimxz = esempio.axz;
        esempio.duedimyz = esempio.ayz;
        // Prefabs are left inactive, so attivi never sends Start or Update to them.
        esempio.box = prefab("box", typeof(boxe));
        esempio.numgraf = prefab("numgraf", typeof(monomio));
        esempio.quadrato = prefab("quadrato", typeof(duedimensional));
        grafico = new GameObject("grafico");
        grafico.AddComponent<drag>();
        esempio.graf = grafico;
        esempio.cameras = new GameObject("cameras");
        esempio.cameras.transform.position = new Vector3(7, 0, 7);
        // Start goes only to objects that are active now, parents before children; anything
        // created during Start is not in the list and gets no Start.
        foreach (GameObject oggetto in attivi(GameObject.scene))
        {
            oggetto.SendMessage("Start");
        }
        // A first frame without input fills GUI.drawn, so the first screen and the first command
        // have controls to find.
        avanza(false);
    }

    private static GameObject prefab(string nome, params Type[] script)
    {
        GameObject oggetto = new GameObject(nome);
        foreach (Type tipo in script)
        {
            oggetto.AddComponent(tipo);
        }
        oggetto.SetActive(false);
        return oggetto;
    }

    /// <summary>
    /// Depth-first, parent before its children; an inactive object hides its whole subtree, so for
    /// active A with inactive child B that has child C the result is [A].
    /// </summary>
    private static List<GameObject> attivi(IEnumerable<GameObject> oggetti)
    {
        List<GameObject> lista = new List<GameObject>();
        foreach (GameObject oggetto in oggetti.Where(o => o.activeSelf))
        {
            lista.Add(oggetto);
            lista.AddRange(attivi(oggetto.transform.Cast<Transform>().Select(t => t.gameObject)));
        }
        return lista;
    }

    // one frame: the command's input, Update on every script, then OnGUI with the input and once more without it
    public string fotogramma(string comando)
    {
        string[] parti = comando.Split(' ');
        bool trascina = false;
        // inputKind is set only after the target control is found, so a command that fails leaves
        // no input behind.
        GUI.inputKind = null;
        try
        {
            switch (parti[0])
            {
                case "click":
                    // N counts from 1 among the buttons with that name in the last pass: "click
                    // save 2" picks the second [save]. A missing button, or N of 0, gives null,
                    // and .rect then throws NullReferenceException, which the catch below reports.
                    GUI.inputPoint = controllo("button", parti[1], parti.Length > 2 ? int.Parse(parti[2]) : 1).rect.center;
                    GUI.inputKind = "click";
                    break;
                case "type":
                    GUI.inputPoint = controllo("field", null, int.Parse(parti[1])).rect.center;
                    // Splitting into at most three parts keeps the spaces in the text: "type 1 a
                    // b" types "a b", and "type 1" types "".
                    GUI.inputText = comando.Split(' ', 3).ElementAtOrDefault(2) ?? "";
                    GUI.inputKind = "type";
                    break;
                case "scroll":
                    GUI.inputPoint = controllo("scrollbar", null, 1).rect.center;
                    // The invariant culture makes "0.5" parse the same under any locale;
                    // VerticalScrollbar clamps the value to its range.
                    GUI.inputValue = float.Parse(parti[1], CultureInfo.InvariantCulture);
                    GUI.inputKind = "scroll";
                    break;
                case "pick":
                    // No GUI pass takes part: OnMouseDown goes straight to the box or glyph at
                    // that integer position, and a miss gives null and then
                    // NullReferenceException.
                    scelto(new Vector3(int.Parse(parti[1]), int.Parse(parti[2]), int.Parse(parti[3]))).SendMessage("OnMouseDown");
                    break;
                case "drag":
                    // Press, move the mouse, then Update sees the moved mouse while the button is
                    // still held, and avanza sends OnMouseUp only after Update.
                    grafico.SendMessage("OnMouseDown");
                    Input.mousePosition += new Vector3(int.Parse(parti[1]), int.Parse(parti[2]), 0);
                    trascina = true;
                    break;
                default:
                    // An unknown command returns before avanza, so no frame runs.
                    return "unknown command: " + comando;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            return "not on screen, or not understood: " + comando;
        }
        avanza(trascina);
        return schermo();
    }

    /// <summary>
    /// Update goes to the objects active when the frame starts, then OnGUI runs twice: the first
    /// pass gives the input to the control under the point, and the second, with no input, draws
    /// the state that results.
    /// </summary>
    private void avanza(bool trascina)
    {
        foreach (GameObject oggetto in attivi(GameObject.scene))
        {
            oggetto.SendMessage("Update");
        }
        if (trascina)
        {
            grafico.SendMessage("OnMouseUp");
        }
        // Clearing before each pass leaves in drawn only the second pass, which schermo prints and
        // controllo searches in the next frame.
        GUI.drawn.Clear();
        gui.SendMessage("OnGUI");
        // The input is dropped even when no control took it, so the second pass cannot act on it
        // again.
        GUI.inputKind = null;
        GUI.drawn.Clear();
        gui.SendMessage("OnGUI");
    }

    private static GUIControl controllo(string tipo, string nome, int n)
    {
        return GUI.drawn.Where(c => c.kind == tipo && (nome == null || c.name == nome)).ElementAtOrDefault(n - 1);
    }

    // the box at that position, or a glyph of the monomial's label there
    private GameObject scelto(Vector3 pos)
    {
        foreach (Transform figlio in grafico.transform)
        {
            if (figlio.GetComponent<boxe>() != null && figlio.GetComponent<boxe>().pos.Equals(pos))
            {
                return figlio.gameObject;
            }
            if (figlio.GetComponent<monomio>() != null && figlio.GetComponent<monomio>().pos.Equals(pos) && figlio.childCount > 0)
            {
                return figlio.GetChild(0).gameObject;
            }
        }
        return null;
    }

    // what the user sees: the controls in the order drawn, the graph, and the clipboard, URL or screenshot if any
    public string schermo()
    {
        string testo = "screen:";
        int campi = 0;
        // Fields are numbered from 1 in the order drawn, the same count that "type N" uses through
        // controllo; any kind other than button, field or label is shown as scroll=.
        foreach (GUIControl c in GUI.drawn)
        {
            if (c.kind == "button")
            {
                testo += " [" + c.name + "]";
            }
            else if (c.kind == "field")
            {
                testo += " " + ++campi + ":\"" + c.name + "\"";
            }
            else if (c.kind == "label")
            {
                testo += " \"" + c.name + "\"";
            }
            else
            {
                testo += " scroll=" + c.name;
            }
        }
        testo += "\ngraph:";
        foreach (Transform figlio in grafico.transform)
        {
            testo += " " + oggetto(figlio);
        }
        testo += "\nrotation " + grafico.transform.rotation.eulerAngles + ", camera " + esempio.cameras.transform.position;
        if (GUIUtility.systemCopyBuffer != appunti)
        {
            appunti = GUIUtility.systemCopyBuffer;
            testo += "\nclipboard: " + appunti;
        }
        if (Application.openedURL != null)
        {
            testo += "\nopened: " + Application.openedURL;
            // The URL and the screenshot are each printed once and then reset to null.
            Application.openedURL = null;
        }
        if (ScreenCapture.written != null)
        {
            testo += "\nscreenshot: " + ScreenCapture.written;
            ScreenCapture.written = null;
        }
        return testo;
    }

    // a box or a monomial's label by its pos, with the label's glyphs; a square or a glyph of the 2D graph by its position
    public static string oggetto(Transform figlio)
    {
        if (figlio.GetComponent<boxe>() != null)
        {
            return "box" + figlio.GetComponent<boxe>().pos;
        }
        if (figlio.childCount > 0)
        {
            // An object with children is taken as a monomial's label, and each glyph shows by the
            // second character of its name, so glyphs x1 and xx read "=1x".
            return "label" + figlio.GetComponent<monomio>().pos + "=" + string.Concat(figlio.Cast<Transform>().Select(g => g.gameObject.name[1]));
        }
        // The first character of the name is dropped, so a glyph named x3 shows as "3" followed by
        // its position.
        return (figlio.gameObject.name == "quadrato" ? "square" : figlio.gameObject.name.Substring(1)) + figlio.position;
    }
}
