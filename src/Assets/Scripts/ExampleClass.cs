/*
 * Lets a user type generators of a monomial ideal in x, y, z, reduce them, combine them with a
 * second set, save them and see the exponent points outside the ideal drawn as boxes. OnGUI draws
 * every control. On a click it runs one pipeline: clean the text with pulisci or pulisci1, parse
 * it with generatori (after conversione2 when brack selects monomial notation), drop redundant
 * generators with minimalize, write it back with conversint and conversione, then draw with
 * grafico3 or grafico2. Both drawing methods build under the object named grafico and set dim and
 * finalhs. Thirty saved texts live in PlayerPrefs keys ideale1 to ideale30, and the key sav tells
 * Start which notation they use.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Every setting is a public field so the Inspector can assign prefabs and images. The bool fields
/// form one state machine that OnGUI reads and flips on each GUI event, and their combinations hide
/// or reveal whole groups of buttons.
/// </summary>
public class ExampleClass : MonoBehaviour
{
    /// <summary>
    /// When false, the next Update cleans, reduces and draws ideale in 3D, then sets this back to
    /// true, so each reset causes one redraw.
    /// </summary>
    public bool done = true;
    /// <summary>
    /// Rebuilt on every OnGUI call; holds the left and top position of the main text field, which
    /// moves to the top of the screen while the save list is open.
    /// </summary>
    public float[] posarea;
    /// <summary>
    /// True while the 2D projection view is shown; it also pushes the screenshot button left to
    /// make room for the three plane buttons.
    /// </summary>
    public bool duedim;
    /// <summary>
    /// In the save list, decides what a row's icon button does: when false it loads the slot into
    /// ideale, when true it deletes the slot with dimentica.
    /// </summary>
    public bool trashing;
    /// <summary>
    /// True while the save list is open; the list replaces the main drawing controls, and the main
    /// text field and the top-right buttons move upward.
    /// </summary>
    public bool salva;
    /// <summary>
    /// Set on every GUI pass while the camera buttons are shown and cleared by the nocam button;
    /// while it is set, the keypad and edit toggles are hidden.
    /// </summary>
    public bool loock;
    /// <summary>
    /// Edit mode, which can only be toggled in monomial notation and 3D view; it shows the two
    /// buttons that drive add and leva and hides the notation switch.
    /// </summary>
    public bool modifica;
    /// <summary>
    /// add and leva are kept exclusive by their buttons: pressing one sets it and clears the other.
    /// Entering or leaving edit mode, or switching views, clears both.
    /// </summary>
    public bool add;
    public bool leva;
    /// <summary>
    /// True while the camera step buttons are shown in place of the okcam button.
    /// </summary>
    public bool camer;
    /// <summary>
    /// Notation flag read by every pipeline. False means generators are typed as exponent tuples
    /// like (2,1,0);(0,0,3); true means monomials like x^2y,z^3. Switching it rewrites ideale, molt
    /// and all saved slots.
    /// </summary>
    public bool brack;
    /// <summary>
    /// When true, hides the text field and nearly every control; the copy button is drawn
    /// regardless, and the screenshot button still depends only on salva.
    /// </summary>
    public bool tutto;
    /// <summary>
    /// True while the on-screen keypad is shown in place of the save, folder and notation buttons
    /// and the view buttons.
    /// </summary>
    public bool tastiera;
    /// <summary>
    /// Number of cells drawn by the last grafico3 or grafico2, shown as the colength. distruggi
    /// resets it to zero before each redraw, so counts never carry over between drawings.
    /// </summary>
    public int dim;
    /// <summary>
    /// Exponent texts for one new generator. The aggiungere button joins them into (x,y,z)
    /// unchanged, so pulisci later drops any character that is not a digit.
    /// </summary>
    public string x = "0";
    public string y = "0";
    public string z = "0";
    /// <summary>
    /// Counts of drawn cells grouped by total degree, nonzero counts only, joined with commas;
    /// built by grafico3 and cleared by distruggi.
    /// </summary>
    public string finalhs;
    /// <summary>
    /// Second set of generators, the right operand of the intersect and product buttons. Its text
    /// field is shown only in monomial notation, and the reset buttons overwrite it together with
    /// ideale.
    /// </summary>
    public string molt = "(0,0,0)";
    /// <summary>
    /// Main generator text, in the notation chosen by brack; every pipeline rewrites it in reduced
    /// form.
    /// </summary>
    public string ideale = "(0,0,0)";
    private Vector3 spawnPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Button and background images assigned in the Inspector. proj, cartella, spazzatura, tast,
    /// label, minimalizer, ico, duedimxy, duedimxz, duedimyz, aggg and toggg are also reassigned at
    /// runtime so each button shows the image for its current state; the other texture fields are
    /// the pool those images come from.
    /// </summary>
    public Texture Dim2;
    public Texture Dim3;
    public Texture proj;
    public Texture axy;
    public Texture ayx;
    public Texture axz;
    public Texture azx;
    public Texture azy;
    public Texture ayz;
    public Texture duedimxy;
    public Texture duedimxz;
    public Texture duedimyz;
    public Texture tast;
    public Texture trash;
    public Texture notrash;
    public Texture spazzatura;
    public Texture backlabel;

    public Texture annurot;
    public Texture minimalizer;
    public Texture maximal;
    public Texture trivial;
    public Texture floppy;
    public Texture cancella;
    public Texture intersect;
    public Texture per;
    public Texture go;
    public Texture togli;
    public Texture redit;
    public Texture edit;
    public Texture agg;
    public Texture question;
    public Texture aggg;
    public Texture toggg;
    public Texture aggiungere;
    public Texture ripulire;
    public Texture tastieri;
    public Texture tastierino;
    public Texture cart;
    public Texture nocart;
    public Texture cartella;
    public Texture okcam;
    public Texture nocam;
    public Texture reset;
    public Texture dx;
    public Texture su;
    public Texture giu;
    public Texture foto;
    public Texture copy;
    public Texture sx;
    public Texture parente;
    public Texture ico;
    public Texture ico1;
    public Texture ico2;
    public Texture noparente;

    public Texture meno;
    public Texture piu;
    public Texture menoattivo;
    public Texture piuattivo;
    public Texture btnTexture;
    public Texture sfondo;
    public Texture backspace;
    public Texture label;
    /// <summary>
    /// Prefab placed at each generator in monomial notation; its monomio component gets the
    /// generator's lattice point, and the letter and digit glyphs become its children.
    /// </summary>
    public GameObject numgraf;
    /// <summary>
    /// Glyph prefabs: x0 to x9 sit at indices 0 to 9 and xx, xy, xz at 10, 11, 12 in the glifi
    /// arrays, so a digit character c selects glifi[c - '0'].
    /// </summary>
    public GameObject x0;
    public GameObject x1;
    public GameObject x2;
    public GameObject x3;
    public GameObject x4;
    public GameObject x5;
    public GameObject x6;
    public GameObject x7;
    public GameObject x8;
    public GameObject x9;
    public GameObject xx;
    public GameObject xy;
    public GameObject xz;
    /// <summary>
    /// Prefab for one cell of the 3D drawing; its boxe component receives the cell's integer
    /// lattice point.
    /// </summary>
    public GameObject box;
    /// <summary>
    /// Prefab for one cell of the flat base layer drawn by grafico2.
    /// </summary>
    public GameObject quadrato;
    /// <summary>
    /// Parent for all instantiated cells. distruggi clears the children of the object found by the
    /// name grafico, so old pieces are removed only when graf is that object.
    /// </summary>
    public GameObject graf;
    /// <summary>
    /// Moved in unit steps by the camera buttons and reset to (7,0,7).
    /// </summary>
    public GameObject cameras;
    public GameObject assee;
    public GameObject frecciaa;

    /// <summary>
    /// Value of the save list scrollbar; its integer part is the slot offset of the first visible
    /// row.
    /// </summary>
    public float scroll = 0;

    /// <summary>
    /// Undoes the monomial rewrite of saved slots at startup. brack's field default is false, so
    /// saved texts must be in tuple notation to load correctly. The key sav is "si" only when slots
    /// were last switched to monomial notation.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetString("sav", "") == "si")
        {
            // Slot keys run from ideale1 to ideale30. A slot holding x^2y,z becomes
            // (2,1,0);(0,0,1). An empty slot comes back as (0,0,0), because pulisci1 leaves it
            // empty and conversione2 maps an empty list to the zero tuple.
            for (int k = 1; k < 31; k++)
            {
                PlayerPrefs.SetString("ideale" + k, conversione2(pulisci1(PlayerPrefs.GetString("ideale" + k, ""))));
            }
            PlayerPrefs.SetString("sav", "no");
        }
        else
        {
            PlayerPrefs.SetString("sav", "no");
        }
    }

    /// <summary>
    /// Immediate-mode GUI: Unity may call this several times per frame, and each GUI.Button returns
    /// true on the pass that handles its click, so every state change happens inside these if
    /// blocks. Sizes scale with dimm and with the screen width and height.
    /// </summary>
    void OnGUI()
    {
        posarea = new float[2];
        GUIStyle testo = new GUIStyle(GUI.skin.textField);
        testo.alignment = TextAnchor.MiddleLeft;
        // Button side in pixels: one thirteenth of the screen height, at most 100, by integer
        // division. At 1920×1080 it is 1080/13 = 83.
        int dimm = Mathf.Min(Screen.height / 13, 100);

        if (duedim)
        {
            proj = Dim3;
        }
        else
        {
            proj = Dim2;
        }

        // With the save list open the text field sits near the top; otherwise it runs along the
        // bottom. At 1920×1080 with dimm 83 the bottom position is 1080 − 74 − 19 = 987.
        if (salva && !tutto)
        {
            posarea[0] = Screen.width / 75 + dimm;
            posarea[1] = Screen.width / 50;
        }
        else
        {
            posarea[0] = Screen.width / 75 + dimm;
            posarea[1] = Screen.height - dimm * 90 / 100 - Screen.width / 100;
        }

        if (!tutto)
        {
            // The width runs from the left edge to just before the right-hand button column: at
            // 1920 wide with dimm 83 it is −32 + 1881 − 249 = 1600 pixels. All these expressions
            // use integer division.
            ideale =
            GUI.TextField(
                new Rect(posarea[0], posarea[1],
                    -Screen.width / 60 + Screen.width * 98 / 100 - 3 * dimm, (dimm * 80 / 100)), ideale, testo);
        }

        if (!salva)
        {
            // In 2D view the button slides left by one column plus the width of the plane buttons.
            // The top offset 160/2 − 140/2 is 10 pixels and is shared by the buttons in the top
            // row.
            if (GUI.Button(new Rect(
                    Screen.width * 96 / 100 - 4 * dimm - (duedim ? 1 : 0) * (Screen.width / 50 + 2 * dimm), 160 / 2 - 140 / 2, dimm,
                    dimm), foto))
            {
                // Writes the capture under the user's Pictures folder with a fixed file name, so
                // every capture uses the same path.
                ScreenCapture.CaptureScreenshot(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "Screenshot IBTVI.png"));
            }
        }

        if (!tastiera && !tutto)
        {
            // With the save list open, the salva term adds −(20 + 2·dimm) and raises the button.
            // At width 1920 the top becomes 10 + 2·dimm + 38 − 20 − 2·dimm = 28 pixels, whatever
            // dimm is.
            if (GUI.Button(
                    new Rect(Screen.width * 98 / 100 - 2 * dimm, (160 / 2 - 140 / 2) + 2 * dimm + Screen.width / 50 + (salva ? 1 : 0) * (Screen.width / 50 - (20 + 2 * dimm + Screen.width / 50)), dimm,
                        dimm), floppy))
            {
                // Saves the text exactly as shown, in the current notation, into slot 1 and pushes
                // older slots down. The rewrite on a notation switch keeps all slots in the same
                // notation.
                salvatore(ideale);
            }



            // Folder button: opens or closes the save list.
            if (GUI.Button(
                    new Rect(Screen.width * 99 / 100 - dimm, (160 / 2 - 140 / 2) + 2 * dimm + Screen.width / 50 + (salva ? 1 : 0) * (Screen.width / 50 - (20 + 2 * dimm + Screen.width / 50)), dimm,
                        dimm), cartella))
            {
                // Closing the list restores the folder and trash images and leaves delete mode, so
                // the next opening starts in load mode.
                if (salva)
                {
                    cartella = cart;
                    spazzatura = trash;
                    trashing = false;
                }
                else
                {
                    cartella = nocart;
                }

                salva = !salva;
                // Clears the drawing whenever the list opens or closes, which also zeroes dim and
                // finalhs.
                distruggi();
            }

            if(!modifica)
            {
                if (GUI.Button(
                    new Rect(Screen.width * 197 / 200 - 2 * dimm, Screen.height - dimm - Screen.width / 100, 2 * dimm,
                        dimm), label))
                {
                    // Switch to monomial notation: both fields and all thirty slots go through
                    // pulisci and then conversione, so (2,1,0);(0,0,1) reads x^2y,z. An empty slot
                    // becomes "1", since pulisci turns empty text into "1" and a zero generator
                    // prints as "1". The sav key records the switch for Start.
                    if (!brack)
                    {
                        molt = conversione(pulisci(molt));
                        ideale = conversione(pulisci(ideale));
                        label = parente;
                        brack = true;
                        
                        for (int k = 1; k < 31; k++)
                        {
                            PlayerPrefs.SetString("ideale" + k,conversione(pulisci(PlayerPrefs.GetString("ideale" + k, ""))));
                        }
                        PlayerPrefs.SetString("sav", "si");
                    }
                    else
                    {
                        // Switch back to tuple notation with pulisci1 and then conversione2; "1"
                        // becomes (0,0,0) and sav returns to "no".
                        molt = conversione2(pulisci1(molt));
                        ideale = conversione2(pulisci1(ideale));
                        label = noparente;
                        brack = false;
                        
                        for (int k = 1; k < 31; k++)
                        {
                            PlayerPrefs.SetString("ideale" + k,conversione2(pulisci1(PlayerPrefs.GetString("ideale" + k, ""))));
                        }
                        PlayerPrefs.SetString("sav", "no");
                    }
                }
            }
                
        }
        else if (!tutto)
        {
            // 3×3 digit grid laid out like a numeric keypad: the label (3 − j − 1)·3 + i + 1 puts
            // 7, 8, 9 in the top row (j = 0) and 1, 2, 3 in the bottom row (j = 2).
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (GUI.Button(
                            new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2 + i * (Screen.height / 100 + dimm), Screen.height / 2 - Screen.height / 100 - dimm * 3 / 2 + j * (Screen.height / 100 + dimm), dimm, dimm),
                            ((3 - j - 1) * 3 + i + 1).ToString()))
                    {
                        // Appends straight to ideale, just as typing in the field would.
                        ideale += ((3 - j - 1) * 3 + i + 1).ToString();
                    }
                }
            }

            if (GUI.Button(
                    new Rect(Screen.width / 2 - dimm * 3 / 2 + 3 * (Screen.height / 100 + dimm), Screen.height / 2 + dimm / 2 + Screen.height / 100,
                        dimm, dimm), backspace))
            {
                // Does nothing on empty text, so Substring never gets a negative length.
                if (ideale.Length > 0)
                {
                    ideale = ideale.Substring(0, ideale.Length - 1);
                }
            }

            if (GUI.Button(
                    new Rect(Screen.width / 2 - dimm * 3 / 2 + 3 * (Screen.height / 100 + dimm), Screen.height / 2 - dimm / 2, dimm, dimm),
                    ","))
            {
                ideale += ",";
            }

            // The last column and the row above the grid change keys with the notation: x, y, z
            // and ^ for monomials, or (, 0, ) and ; for tuples, drawn at the same positions.
            if (brack)
            {
                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2 + (Screen.height / 100 + dimm),
                            Screen.height / 2 - Screen.height / 50 - dimm * 3 / 2
                            - (Screen.height / 100 + dimm), dimm, dimm), "y"))
                {
                    ideale += "y";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2 + 2 * (Screen.height / 100 + dimm),
                            Screen.height / 2 - Screen.height / 50 - dimm * 3 / 2 -
                            (Screen.height / 100 + dimm), dimm, dimm), "z"))
                {
                    ideale += "z";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2, Screen.height / 2 - Screen.height / 100 - dimm * 3 / 2 -
                                                                                   (Screen.height / 50 + dimm), dimm,
                            dimm), "x"))
                {
                    ideale += "x";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - dimm * 3 / 2 + 3 * (Screen.height / 100 + dimm),
                            Screen.height / 2 - dimm * 3 / 2 - Screen.height / 100,
                            dimm, dimm), "^"))
                {
                    ideale += "^";
                }
            }
            else
            {
                if (GUI.Button(
                        new Rect(Screen.width / 2 - dimm * 3 / 2 + 3 * (Screen.height / 100 + dimm),
                            Screen.height / 2 - dimm * 3 / 2 - Screen.height / 100,
                            dimm, dimm), ";"))
                {
                    ideale += ";";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2 + (Screen.height / 100 + dimm),
                            Screen.height / 2 - Screen.height / 50 - dimm * 3 / 2
                            - (Screen.height / 100 + dimm), dimm, dimm), "0"))
                {
                    ideale += "0";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2 + 2 * (Screen.height / 100 + dimm),
                            Screen.height / 2 - Screen.height / 50 - dimm * 3 / 2 -
                            (Screen.height / 100 + dimm), dimm, dimm), ")"))
                {
                    ideale += ")";
                }

                if (GUI.Button(
                        new Rect(Screen.width / 2 - Screen.height / 100 - dimm * 3 / 2, Screen.height / 2 - Screen.height / 100 - dimm * 3 / 2 -
                                                                                   (Screen.height / 50 + dimm), dimm,
                            dimm), "("))
                {
                    ideale += "(";
                }
            }
        }

        // Copy button, drawn on every pass whatever the other flags are. It reduces ideale in
        // place before copying.
        if (GUI.Button(
                new Rect(Screen.width * 99 / 100 - dimm, (160 / 2 - 140 / 2) + dimm + Screen.width / 100 + (salva ? 1 : 0) * (Screen.width / 50 - 20), dimm,
                    dimm), copy))
        {
            if (!brack)
            {
                ideale = pulisci(ideale);
                // generators is a 3×n matrix: rows 0, 1, 2 hold the x, y, z exponents, and each
                // column is one generator.
                int[,] gens = generatori(ideale).generators;
                // Drops every generator that some other remaining generator divides.
                gens = minimalize(gens, gens.GetLength(1));
                ideale = conversint(gens);
                GUIUtility.systemCopyBuffer = pulisci(ideale);
            }
            else
            {
                ideale = pulisci1(ideale);
                int[,] gens = generatori(conversione2(ideale)).generators;
                gens = minimalize(gens, gens.GetLength(1));
                ideale = conversione(conversint(gens));
                // The clipboard gets the monomial text after esporta inserts * between variables,
                // so x^2y,z is copied as x^2*y,z.
                GUIUtility.systemCopyBuffer = esporta(pulisci1(ideale));
            }
        }





        if (salva && !tutto)
        {
            if (trashing)
            {
                ico = ico2;
            }
            else
            {
                ico = ico1;
            }

            // These assignments change the shared GUI skin, so the wider scrollbar stays in effect
            // for every later scrollbar drawn with this skin.
            GUI.skin.verticalScrollbarThumb.fixedWidth = dimm;
            GUI.skin.verticalScrollbar.fixedWidth = dimm;
            GUIStyle tex = new GUIStyle(GUI.skin.label);
            tex.fontSize = 30;
            // The row height comes from measuring a sample string at font size 30 in a box 500
            // pixels wide.
            var content = new GUIContent("y^;)");
            float altezza = tex.CalcHeight(content, 500f);
            tex.normal.textColor = Color.black;
            float[] posareaf = new float[2];
            // posareaf holds the width and height of the list area. postex holds its top-left
            // corner, one button width right of the left margin so the row icons fit beside it.
            posareaf[0] = -Screen.width / 60 + Screen.width * 98 / 100 - 3 * dimm;
            posareaf[1] = Screen.height - Screen.width / 50 - 2 * dimm;
            float[] postex = new float[2];
            postex[0] = Screen.width / 75 + dimm;
            postex[1] = Screen.width / 50 + dimm;
            // Toggles delete mode, and the trash image switches to show which mode is active.
            if (GUI.Button(
                    new Rect(Screen.width * 197 / 200 - dimm * 3 / 2,
                        Screen.height - 3 * dimm - Screen.height / 25, dimm,
                        dimm), spazzatura))
            {
                if (trashing)
                {
                    spazzatura = trash;
                }
                else
                {
                    spazzatura = notrash;
                }

                trashing = !trashing;
            }

            if (GUI.Button(
                    new Rect(Screen.width * 197 / 200 - 2 * dimm,
                        Screen.height - 2 * dimm - Screen.height * 3 / 100, 2 * dimm,
                        dimm), ripulire))
            {
                // Empties all thirty slots at once, with no confirmation.
                for (int k = 1; k < 31; k++)
                {
                    PlayerPrefs.SetString("ideale" + k, "");
                }
            }

            GUI.DrawTexture(
                new Rect(postex[0], postex[1], posareaf[0] - dimm, posareaf[1]), sfondo, ScaleMode.StretchToFill, true);
            // Rows that fit in the area, capped at the thirty slots. If the area were 876 pixels
            // tall with 35-pixel rows, 876/35 − 1 = 24.03 rounds up to 25 rows.
            var righe = Mathf.Min((int)Mathf.Ceil(posareaf[1] / altezza - 1), 30);
            // Reads slots 1 to 30 into indices 0 to 29; row i shows index i + scroll.
            var salvati = carica(29, 0);
            var lab = new string[righe];
            for (var i = 0; i < righe; i++)
            {
                if (i % 2 == 0)
                {
                    GUI.DrawTexture(
                        new Rect(postex[0], postex[1] + i * altezza, posareaf[0] - dimm, altezza),
                        backlabel);
                }

                // The number shown is the slot number, which is also the argument dimentica
                // expects.
                lab[i] = (i + 1 + (int)scroll).ToString() + ". " + salvati[i + (int)scroll];

                var content1 = new GUIContent(lab[i]);
                // Text wider than the area is replaced by a fixed notice instead of being clipped.
                if (tex.CalcSize(content1).x > posareaf[0] - dimm)
                {
                    GUI.Label(
                        new Rect(postex[0], postex[1] + i * altezza, posareaf[0] - dimm, altezza),
                        (i + 1 + (int)scroll) + ". too long to be showed", tex);
                }
                else
                {
                    GUI.Label(
                        new Rect(postex[0], postex[1] + i * altezza, posareaf[0] - dimm, altezza), lab[i], tex);
                }

                // The icon sits left of its row, one or two row heights to the left depending on
                // row parity so neighbouring buttons do not overlap, and never further left than x
                // = 0.
                if (GUI.Button(
                        new Rect(Mathf.Max(postex[0] - (1 + i % 2) * altezza, 0), postex[1] + i * altezza, altezza,
                            altezza), ico))
                {
                    if (!trashing)
                    {
                        // Loads the slot text as stored, without conversion. Slots match the
                        // current notation because the notation switch rewrites them all.
                        ideale = salvati[i + (int)scroll];
                    }
                    else
                    {
                        dimentica(i + 1 + (int)scroll);
                    }
                }
            }

            // Scrollbar with thumb size 1 over 0 to 30 − righe + 1, so its value reaches at most
            // 30 − righe. The last row then reads index righe − 1 + 30 − righe = 29, the last
            // slot.
            if (righe < 30)
            {
                scroll = GUI.VerticalScrollbar(
                    new Rect(
                        postex[0] + posareaf[0] -
                        dimm, postex[1], dimm, posareaf[1]), scroll, 1, 0.0f,
                    30 - righe + 1);
            }
        }

        else if (!tutto)
        {
            // Main drawing controls, shown when the save list is closed and tutto is off.
            Texture tog;
            if (!modifica)
            {
                tog = edit;
            }
            else
            {
                tog = redit;
            }

            GUIStyle testo1 = new GUIStyle(GUI.skin.textField);
            testo1.alignment = TextAnchor.MiddleCenter;
            GUIStyle etichetta = new GUIStyle(GUI.skin.label);
            // Sets the font size on the shared skin, so every later text field and button uses
            // size 30.
            GUI.skin.textField.fontSize = 30;
            GUI.skin.button.fontSize = 30;
            etichetta.fontSize = 50;
            etichetta.alignment = TextAnchor.UpperLeft;
            // Shows dim and finalhs from the last drawing; after distruggi they read zero and
            // empty until the next draw.
            GUI.Label(new Rect(Screen.width / 100, Screen.width / 50 + dimm, Screen.width, Screen.width), "Colength =" + dim, etichetta);
            GUI.Label(new Rect(Screen.width / 100, Screen.width / 50 + 2 * dimm, Screen.width, Screen.width), "HS =" + finalhs, etichetta);
            x =
            GUI.TextField(
                new Rect(Screen.width / 100, Screen.width / 100, Screen.width * 7 / 200, dimm), x, testo1);
            y =
            GUI.TextField(
                new Rect(Screen.width / 20, Screen.width / 100, Screen.width * 7 / 200, dimm), y, testo1);
            z =
            GUI.TextField(
                new Rect(Screen.width * 9 / 100, Screen.width / 100, Screen.width * 7 / 200, dimm), z, testo1);

            // Keypad toggle, hidden in edit mode and while the camera buttons are up. Opening the
            // keypad also clears the drawing.
            if (!modifica&& !loock)
            {
                if (GUI.Button(
                    new Rect(Screen.width * 27 / 200 + 2 * dimm, Screen.width / 100,
                        dimm, dimm), tast))
                {
                    if (tastiera)
                    {
                        tast = tastieri;
                    }
                    else
                    {
                        distruggi();
                        tast = tastierino;
                    }

                    tastiera = !tastiera;
                }
            }

            // Adds (x,y,z) as one more generator and reduces. In tuple mode, (2,0,0);(0,2,0) with
            // x=1, y=1, z=0 gives (2,0,0);(0,2,0);(1,1,0), with nothing redundant.
            if (GUI.Button(
                    new Rect(Screen.width * 5 / 200 + Screen.width * 21 / 200,
                        Screen.width / 100, 2 * dimm, dimm), aggiungere))
            {
                if (!brack)
                {
                    ideale = pulisci(ideale);
                    ideale = pulisci(ideale + ";(" + x + "," + y + "," + z + ")");
                    int[,] gens = generatori(ideale).generators;
                    gens = minimalize(gens, gens.GetLength(1));
                    ideale = conversint(gens);
                }
                else
                {
                    // An all-zero triple divides every point, so the whole set reduces to that
                    // triple alone. conversione of ;(0,0,0) prints "1", which is set directly.
                    if (x == "0" && y == "0" && z == "0")
                    {
                        ideale = conversione(";(" + x + "," + y + "," + z + ")");
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        // Converts to tuples, appends the triple, cleans and converts back, then
                        // parses and reduces once more before the final conversion.
                        ideale = conversione(pulisci(conversione2(ideale) + ";(" + x + "," + y + "," + z + ")"));
                        int[,] gens = generatori(conversione2(ideale)).generators;
                        gens = minimalize(gens, gens.GetLength(1));
                        ideale = conversione(conversint(gens));
                    }
                }
            }

            if (brack)
            {
                // molt's field sits one row above the main field and is shown only in monomial
                // notation, the same condition that shows the intersect and product buttons.
                molt =
                GUI.TextField(
                    new Rect(Screen.width / 75 + dimm,
                        Screen.height - dimm * 190 / 100 -
                        Screen.height / 50,
                        -Screen.width / 60 + Screen.width * 98 / 100 - 3 * dimm, (dimm * 80 / 100)), molt, testo);
            }
            // Resets both fields to the single zero generator, written (0,0,0) or 1 depending on
            // notation.
            if (GUI.Button(
                    new Rect(Screen.width / 100, Screen.height - dimm - Screen.width / 100, dimm,
                        dimm), cancella))
            {
                if (!brack)
                {
                    ideale = "(0,0,0)";
                    molt = "(0,0,0)";
                }
                else
                {
                    ideale = "1";
                    molt = "1";
                }
            }

            if (!brack)
            {
                minimalizer = trivial;
            }
            else
            {
                minimalizer = maximal;
            }

            // Sets both fields to the three variables, whose drawing is the single cell at the
            // origin, so dim becomes 1.
            if (GUI.Button(
                    new Rect(Screen.width / 100, Screen.height - 2 * dimm - Screen.height / 50,
                        dimm, dimm), minimalizer))
            {
                if (!brack)
                {
                    ideale = "(1,0,0);(0,1,0);(0,0,1)";
                    molt = "(1,0,0);(0,1,0);(0,0,1)";
                }
                else
                {
                    molt = "x,y,z";
                    ideale = "x,y,z";
                }
            }
            // View buttons, hidden while the keypad is up.
            if (!tastiera)
            {
                if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm, 160 / 2 - 140 / 2,
                            dimm, dimm), proj))
                {
                    // proj switches views. From 2D it redraws in 3D; from 3D it draws the
                    // projection that drops z (grafico2 with 2) and resets the plane button images
                    // so the xy one is marked. Afterwards duedim flips, and edit mode with its add
                    // and leva flags is cleared.
                    if (duedim)
                    {
                        if (!brack)
                        {
                            ideale = pulisci(ideale);
                            int[,] geng = generatori(ideale).generators;
                            geng = minimalize(geng, geng.GetLength(1));
                            ideale = conversint(geng);

                            grafico3(geng);
                        }
                        else
                        {
                            ideale = pulisci1(ideale);
                            int[,] geng = generatori(conversione2(ideale)).generators;
                            geng = minimalize(geng, geng.GetLength(1));
                            ideale = conversione(conversint(geng));

                            grafico3(geng);
                        }
                    }

                    else
                    {
                        duedimxy = ayx;
                        duedimxz = axz;
                        duedimyz = ayz;

                        if (!brack)
                        {
                            ideale = pulisci(ideale);
                            int[,] geng = generatori(ideale).generators;
                            geng = minimalize(geng, geng.GetLength(1));
                            ideale = conversint(geng);
                            grafico2(2, geng);
                        }
                        else
                        {
                            ideale = pulisci1(ideale);
                            int[,] geng = generatori(conversione2(ideale)).generators;
                            geng = minimalize(geng, geng.GetLength(1));
                            ideale = conversione(conversint(geng));
                            grafico2(2, geng);
                        }
                    }
                    duedim = !duedim;
                    modifica = false;
                    leva = false;
                    add = false;
                }

                if (!duedim)
                {
                    if (GUI.Button(
                        new Rect(Screen.width * 97 / 100 - 3 * dimm, 160 / 2 - 140 / 2,
                            dimm, dimm), annurot))
                    {
                        // Shown only in 3D view; undoes the (−90, 225, 0) rotation that grafico2
                        // leaves on the drawing.
                        GameObject.Find("grafico").transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                }
                // Draws in 3D from any state and forces duedim off.
                if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm,
                            Screen.height - 2 * dimm - Screen.height * 3 / 100 - (2 * dimm + Screen.width / 100),
                            2 * dimm + Screen.width / 100, 
                            2 * dimm + Screen.width / 100), go))
                {
                    duedim = false;
                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        int[,] geng = generatori(ideale).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversint(geng);
                        grafico3(geng);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        int[,] geng = generatori(conversione2(ideale)).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversione(conversint(geng));
                        grafico3(geng);
                    }
                }
            }


            // Intersect and product, shown only in monomial notation. Both operands are parsed,
            // ideale is reduced first, and the combined result is reduced again, because pairwise
            // combinations produce many redundant generators.
            if (brack)
            {
                if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm,
                            Screen.height - 2 * dimm - Screen.height / 50, dimm,
                            dimm), intersect))
                {
                    int[,] intgens1,intgens2;
                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        intgens1 = generatori(ideale).generators;
                        intgens2 = generatori(molt).generators;
                        intgens2 = minimalize(intgens2, intgens2.GetLength(1));
                        molt = conversint(intgens2);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        molt = pulisci1(molt);
                        intgens1 = generatori(conversione2(ideale)).generators;
                        intgens2 = generatori(conversione2(molt)).generators;
                        molt = conversione(conversint(intgens2));
                    }

                    intgens1 = minimalize(intgens1, intgens1.GetLength(1));
                    // interseca takes the componentwise maximum of every pair: x^2 with y gives
                    // x^2y, that is, (2,0,0) and (0,1,0) give (2,1,0).
                    intgens1 = interseca(intgens1, intgens2);
                    intgens1 = minimalize(intgens1, intgens1.GetLength(1));
                    if (!brack)
                    {
                        ideale = conversint(intgens1);
                    }
                    else
                    {
                        ideale = conversione(conversint(intgens1));
                    }
                }

                if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm,
                            Screen.height - 2 * dimm - Screen.height / 50, dimm,
                            dimm), per))
                {
                    int[,] intgens1,intgens2;
                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        intgens1 = generatori(ideale).generators;
                        intgens2 = generatori(molt).generators;
                        intgens2 = minimalize(intgens2, intgens2.GetLength(1));
                        molt = conversint(intgens2);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        molt = pulisci1(molt);
                        intgens1 = generatori(conversione2(ideale)).generators;
                        intgens2 = generatori(conversione2(molt)).generators;
                        molt = conversione(conversint(intgens2));
                    }

                    intgens1 = minimalize(intgens1, intgens1.GetLength(1));
                    // prod adds every pair: x with y gives xy, that is, (1,0,0) + (0,1,0) =
                    // (1,1,0).
                    intgens1 = prod(intgens1, intgens2);
                    intgens1 = minimalize(intgens1, intgens1.GetLength(1));
                    if (!brack)
                    {
                        ideale = conversint(intgens1);
                    }
                    else
                    {
                        ideale = conversione(conversint(intgens1));
                    }
                }
            }

            // Plane buttons in 2D view. The argument to grafico2 names the dropped coordinate: 2
            // drops z, 1 drops y, 0 drops x. The pressed button gets its alternate image and the
            // other two get their defaults.
            if (duedim && !tastiera)
            {

                if (GUI.Button(
                        new Rect(Screen.width * 97 / 100 - 3 * dimm, 20,
                            dimm, dimm), duedimxy))
                {
                    duedimxy = ayx;
                    duedimxz = axz;
                    duedimyz = ayz;

                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        int[,] geng = generatori(ideale).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversint(geng);
                        grafico2(2, geng);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        int[,] geng = generatori(conversione2(ideale)).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversione(conversint(geng));
                        grafico2(2, geng);
                    }
                }

                if (GUI.Button(
                        new Rect(Screen.width * 96 / 100 - 4 * dimm, 20,
                            dimm, dimm), duedimxz))
                {
                    duedimxy = axy;
                    duedimxz = azx;
                    duedimyz = ayz;

                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        int[,] geng = generatori(ideale).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversint(geng);
                        grafico2(1, geng);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        int[,] geng = generatori(conversione2(ideale)).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversione(conversint(geng));
                        grafico2(1, geng);
                    }
                }

                if (GUI.Button(
                        new Rect(Screen.width * 95 / 100 - 5 * dimm, 20,
                            dimm, dimm), duedimyz))
                {
                    duedimxy = axy;
                    duedimxz = axz;
                    duedimyz = azy;

                    if (!brack)
                    {
                        ideale = pulisci(ideale);
                        int[,] geng = generatori(ideale).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversint(geng);
                        grafico2(0, geng);
                    }
                    else
                    {
                        ideale = pulisci1(ideale);
                        int[,] geng = generatori(conversione2(ideale)).generators;
                        geng = minimalize(geng, geng.GetLength(1));
                        ideale = conversione(conversint(geng));
                        grafico2(0, geng);
                    }
                }
            }

            // Opens an external manual with Application.OpenURL.
            if (!salva)
            {
                if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm, 20,
                            dimm, dimm), question))
                {

                    Application.OpenURL("https://docs.example/IBTVI%20-%20USER%20MANUAL.pdf");
                }
            }


            // Camera step panel. loock is set on every pass while the panel shows, which locks out
            // the keypad and edit toggles until nocam clears both flags.
            if (camer&&!tutto)
            {
                loock = true;
                if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm, 
                            Screen.height - 4 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 25), dimm, dimm),
                                su)) 
                {
                    // Each press moves the camera one unit: su and giu along y; piu and meno along
                    // the (1,0,1) diagonal, which passes through the reset point (7,0,7) and the
                    // origin; sx and dx across it along (1,0,−1).
                    cameras.transform.position -= new Vector3(0,-1,0);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 97 / 100 - 3 * dimm, 
                            Screen.height - 4 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 25),dimm,
                                dimm), piu)) 
                {
                    cameras.transform.position -= new Vector3(1,0,1);
                    
                }
                if (GUI.Button(
                        new Rect(Screen.width * 97 / 100 - 3 * dimm, 
                            Screen.height - 3 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width * 3 / 100), dimm, dimm), sx)) 
                {
                    cameras.transform.position -= new Vector3(-1,0,1);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm, 
                            Screen.height - 4 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 25),dimm,
                                dimm), meno)) 
                {
                    cameras.transform.position += new Vector3(1,0,1);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm, 
                            Screen.height - 3 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width * 3 / 100), dimm, dimm), dx)) 
                {
                    cameras.transform.position -= new Vector3(1,0,-1);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm, 
                            Screen.height - 2 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 50), dimm, dimm), giu)) 
                {
                    cameras.transform.position -= new Vector3(0,1,0);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 97 / 100 - 3 * dimm, 
                            Screen.height - 2 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 50), dimm, dimm), reset)) 
                {
                    cameras.transform.position = new Vector3(7,0,7);
                }
                if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm, 
                            Screen.height - 2 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 50), dimm, dimm), nocam)) 
                {
                    loock = false;
                    camer = false;
                }
            }

            else
            {
                // okcam appears only when camera lock, edit mode, keypad and tutto are all off.
                if (!loock && !modifica && !tutto && !tastiera)
                {
                    if (GUI.Button(
                        new Rect(Screen.width * 98 / 100 - 2 * dimm, 
                            Screen.height - 3 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width * 3 / 100), dimm, dimm),
                        okcam))
                    {
                        camer = true;
                    }
                }
            }
            if (!loock && !tastiera)
            {
                // Edit toggle, shown only in monomial notation and 3D view. Toggling clears add
                // and leva, so edit mode always starts with neither set.
                if (brack && !duedim)
                {
                    if (GUI.Button(
                        new Rect(Screen.width * 99 / 100 - dimm,
                            Screen.height - 3 * dimm - Screen.height * 3 / 100 -
                            (3 * dimm + Screen.width * 3 / 100), dimm,
                            dimm), tog))
                    {
                        leva = false;
                        add = false;
                        modifica = !modifica;
                    }
                }
            }

            // aggg shows its active image while leva is set, and toggg while add is set; the
            // buttons below set leva from aggg and add from toggg.
            if (!leva)
            {
                aggg = agg;
            }
            else
            {
                aggg = piuattivo;
            }

            if (!add)
            {
                toggg = togli;
            }
            else
            {
                toggg = menoattivo;
            }

            if (modifica)
            {
                // The two edit-mode buttons are exclusive: each sets its own flag and clears the
                // other.
                if (GUI.Button(
                    new Rect(Screen.width * 99 / 100 - dimm, 
                        Screen.height - 4 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 25), dimm, dimm),
                    aggg))
                {
                    leva = true;
                    add = false;
                }
                
            }
            if (modifica)
            {
                if (GUI.Button(
                    new Rect(Screen.width * 99 / 100 - dimm, 
                        Screen.height - 2 * dimm - Screen.height * 3 / 100 - (3 * dimm + Screen.width / 50), dimm, dimm),
                    toggg))
                {
                    add = true;
                    leva = false;
                }
            }
        }
    }
    

    /// <summary>
    /// Draws the 3D picture. It clears old pieces and then, only when finito finds a pure power of
    /// each variable, places a box at every lattice point from 0 to each axis maximum that no
    /// generator divides. Each box adds 1 to dim and to hs at its total degree. In monomial
    /// notation it also labels each generator with letter and exponent glyphs.
    /// </summary>
    private void grafico3(int[,] gens)
    {
        // Gap between consecutive letter glyphs of one label.
        float w = 0.2f;
        GameObject[] glifi = new GameObject[] { x0, x1, x2, x3, x4, x5, x6, x7, x8, x9, xx, xy, xz };
        // Resets graf's position to spawnPosition before drawing.
        graf.transform.SetPositionAndRotation(spawnPosition, new Quaternion(0, 0, 0, 0));
        distruggi();
        int leng = gens.GetLength(1); //numeros de generadores
        // hs holds one counter per total degree. Outside points have every coordinate below that
        // axis maximum, so with maxima 2, 2, 1 there are 4 counters, while the highest degree
        // outside is 1 + 1 + 0 = 2.
        int mult = massimo(gens, 0) * massimo(gens, 1) * massimo(gens, 2);
        int[] hs = new int[mult];
        for (int i = 0; i < mult; i++)
        {
            hs[i] = 0;
        }

        // finito is called once per axis. Without a pure power on every axis the outside set is
        // infinite, so nothing is drawn and dim stays 0.
        if (finito(gens)[0] && finito(gens)[1] && finito(gens)[2])
        {


            // Centre of the bounding box by integer division: maxima 3, 2, 2 give (1, 1, 1). Every
            // piece is shifted by −centro.
            Vector3 centro = new Vector3(massimo(gens, 0) / 2, massimo(gens, 1) / 2, massimo(gens, 2) / 2);

            // Each loop runs from 0 to that axis maximum inclusive.
            for (int xGG = 0; xGG < (massimo(gens, 0) + 1); xGG++)
            {
                for (int yGG = 0; yGG < (massimo(gens, 1) + 1); yGG++)
                {
                    for (int zGG = 0; zGG < (massimo(gens, 2) + 1); zGG++)
                    {
                        int[] punto = new int[] { xGG, yGG, zGG };
                        // cista is true when some generator is at most the point in every
                        // coordinate, so only points outside get a box.
                        if (!cista(gens, punto, leng))
                        {
                            hs[xGG + yGG + zGG]++;
                            dim++;
                            GameObject tempob = Instantiate(box,
                                new Vector3(xGG, yGG, zGG) - centro,
                                transform.rotation, graf.transform
                            );
                            // The box was placed at its lattice point minus centro, so adding
                            // centro back stores that integer point.
                            tempob.GetComponent<boxe>().pos = tempob.transform.position+centro;
                        }
                    }
                }
                // finalhs is rebuilt after each x slice, and the pass after the last slice holds
                // all counts. With (2,0,0),(0,2,0),(0,0,1), the cells
                // (0,0,0),(1,0,0),(0,1,0),(1,1,0) give hs = 1,2,1 and finalhs "1,2,1".
                finalhs = "";
                for (int j = 0; j < mult; j++)
                {
                    if (finalhs == "" && hs[j] != 0)
                    {
                        finalhs += hs[j].ToString();
                    }
                    else if (hs[j] != 0)
                    {
                        finalhs += "," + hs[j].ToString();
                    }

                }
            }
            // Labels each generator in monomial notation. A numgraf object at the generator's
            // point is the parent of the glyphs, which are placed near that point and shifted
            // afterwards.
            if (brack)
            {
                for (int i = 0; i < leng; i++)
                {
                    float lettere = 0;
                    // kk holds the exponent texts and all their digit counts, which space the
                    // digit glyphs that follow each letter.
                    string[] kk = new string[] { gens[0, i].ToString(), gens[1, i].ToString(), gens[2, i].ToString() };
                    int[] all = new int[] { (kk[0].Length), (kk[1].Length), (kk[2].Length) };

                    GameObject tempob = Instantiate(numgraf,
                        new Vector3(gens[0, i], gens[1, i], gens[2, i]) - centro,
                        transform.rotation, graf.transform
                    );
                    tempob.GetComponent<monomio>().pos = tempob.transform.position+centro;
                    // Branches on which exponents are nonzero so that only the variables present
                    // get a letter. Exponent digits are skipped when the exponent is 1, and
                    // lettere records how many letters were placed.
                    if (gens[0, i] == 0) //x==0
                    {
                        if (gens[1, i] == 0) //y==0
                        {
                            Instantiate(glifi[12], new Vector3(gens[0, i], gens[1, i], gens[2, i]) - centro,
                                transform.rotation, tempob.transform
                            );
                            if (kk[2] != "1")
                            {
                                for (int j = 0; j < all[2]; j++)
                                {
                                    // Exponent digits sit 0.5 above the letter and step 0.1 along
                                    // (−1,0,1) per digit, so the digits of x^12 land 0.1 and 0.2
                                    // from the letter.
                                    float d2 = (j + 1) * 10f / 100;
                                    Instantiate(glifi[kk[2][j] - '0'],
                                        new Vector3(gens[0, i] - d2, gens[1, i] + 0.5f, gens[2, i] + d2) -
                                        centro, transform.rotation, tempob.transform
                                    );
                                }
                            }

                            lettere = 1;
                        }
                        else if (gens[2, i] == 0) //z==0
                        {
                            Instantiate(glifi[11], new Vector3(gens[0, i], gens[1, i], gens[2, i]) - centro,
                                transform.rotation, tempob.transform
                            );
                            if (kk[1] != "1")
                            {
                                for (int j = 0; j < all[1]; j++)
                                {
                                    float d2 = (j + 1) * 10f / 100;
                                    Instantiate(glifi[kk[1][j] - '0'],
                                        new Vector3(gens[0, i] - d2, gens[1, i] + 0.5f, gens[2, i] + d2) -
                                        centro, transform.rotation, tempob.transform
                                    );
                                }
                            }

                            lettere = 1;
                        }
                        else
                        {
                            Instantiate(glifi[11], new Vector3(gens[0, i], gens[1, i], gens[2, i]) - centro,
                                transform.rotation, tempob.transform
                            );
                            if (kk[1] != "1")
                            {
                                for (int j = 0; j < all[1]; j++)
                                {
                                    float d2 = (j + 1) * 10f / 100;
                                    Instantiate(glifi[kk[1][j]-'0'],
                                        new Vector3(gens[0, i] - d2, gens[1, i] + 0.5f, gens[2, i] + d2) -
                                        centro, transform.rotation,tempob.transform
                                        );
                                }
                            }

                            Instantiate(glifi[12], new Vector3(gens[0, i] - w, gens[1, i], gens[2, i] + w) - centro,
                                transform.rotation, tempob.transform
                            );
                            if (kk[2] != "1")
                            {
                                for (int j = 0; j < all[2]; j++)
                                {
                                    // Digits of a later exponent start after those already placed:
                                    // j + all[1] puts the z exponent past the y exponent's digits.
                                    float d2 = (j + all[1]) * 10f / 100;
                                    Instantiate(glifi[kk[2][j]-'0'],
                                        new Vector3(gens[0, i] - d2 - w, gens[1, i] + 0.5f,
                                            gens[2, i] + d2 + w) - centro, transform.rotation, tempob.transform
                                    );
                                }
                            }

                            lettere = 2;
                        }
                    }
                    else
                    {
                        // When x is nonzero its letter comes first, and later letters and digits
                        // are pushed past x's digits using all[0].
                        Instantiate(glifi[10], new Vector3(gens[0, i], gens[1, i], gens[2, i]) - centro,
                            transform.rotation,tempob.transform
                        );
                        if (kk[0] != "1")
                        {
                            for (int j = 0; j < all[0]; j++)
                            {
                                float d2 = (j + 1) * 10f / 100;
                                Instantiate(glifi[kk[0][j]-'0'],
                                    new Vector3(gens[0, i] - d2, gens[1, i] + 0.5f, gens[2, i] + d2) - centro,
                                    transform.rotation, tempob.transform
                                );
                            }
                        }

                        if (gens[1, i] == 0) //y==0
                        {
                            if (gens[2, i] != 0)
                            {
                                Instantiate(glifi[12],
                                    new Vector3(gens[0, i] - w, gens[1, i], gens[2, i] + w) - centro,
                                    transform.rotation, tempob.transform
                                );
                                if (kk[2] != "1")
                                {
                                    for (int j = 0; j < all[2]; j++)
                                    {
                                        // d2 = (j + all[0]) · 0.1 places z's digits after x's
                                        // digits.
                                        float d2 = (j + all[0]) * 10f / 100;
                                        Instantiate(glifi[kk[2][j]-'0'],
                                            new Vector3(gens[0, i] - d2 - w, gens[1, i] + 0.5f,
                                                gens[2, i] + d2 + w) - centro, transform.rotation, tempob.transform
                                        );
                                    }
                                }

                                lettere = 2;
                            }
                            else
                            {
                                lettere = 1;
                            }
                        }
                        else
                        {
                            Instantiate(glifi[11],
                                new Vector3(gens[0, i] - w - all[0] / 10, gens[1, i],
                                    gens[2, i] + w + all[0] / 10) - centro, transform.rotation,tempob.transform
                            );
                            if (kk[1] != "1")
                            {
                                for (int j = 0; j < all[1]; j++)
                                {
                                    float d2 = (j + all[0]) * 10f / 100;
                                    Instantiate(glifi[kk[1][j]-'0'],
                                        new Vector3(gens[0, i] - d2 - w, gens[1, i] + 0.5f, gens[2, i] + d2 + w) -
                                        centro, transform.rotation, tempob.transform);
                                }
                            }
                            if (gens[2, i] != 0)
                            {
                                Instantiate(glifi[12],
                                    new Vector3(gens[0, i] - 2f * w - (all[0] + all[1]) * 10 / 100, gens[1, i],
                                        gens[2, i] + 2f * w + (all[0] + all[1]) * 10 / 100) - centro,
                                    transform.rotation, tempob.transform
                                );
                                if (kk[2] != "1")
                                {
                                    for (int j = 0; j < all[2]; j++)
                                    {
                                        float d2 = (j + all[0] + all[1]) * 10f / 100;
                                        Instantiate(glifi[kk[2][j] - '0'],
                                            new Vector3(gens[0, i] - d2 - 2f * w, gens[1, i] + 0.5f,
                                                gens[2, i] + d2 + 2f * w) - centro, transform.rotation, tempob.transform
                                        );
                                    }
                                }

                                lettere = 3;
                            }
                            else
                            {
                                lettere = 2;
                            }
                        }
                    }
                    // Shifts every child by 0.1·lettere along (1,0,−1): three letters move the
                    // label by (0.3, 0, −0.3).
                    var spostamento = new Vector3(1, 0, -1);
                    foreach (Transform child1 in tempob.transform)
                    {
                        child1.transform.position += spostamento * lettere * 3 / 30;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes redundant generators: a column is dropped when some other remaining column is at
    /// most it in every coordinate, and j-- rechecks the column that moved into its place. For
    /// example, (3,1,0) is dropped when (2,0,0) is present. Of duplicate columns the earlier ones
    /// are dropped and the last is kept. The input array is never changed; removals build new
    /// arrays.
    /// </summary>
    private int[,] minimalize(int[,] gens, int nume1)
    {
        int[,] gens1 = gens;
        int[] generatore = new int[3];
        // The pass at j equal to the column count does nothing. The bound is re-read on each pass
        // because removals shrink the array.
        for (int j = 0; j < gens1.GetLength(1) + 1; j++)
        {
            if (j < gens1.GetLength(1))
            {
                generatore[0] = gens1[0, j];
                generatore[1] = gens1[1, j];
                generatore[2] = gens1[2, j];
                if (cista(removerow(gens1, j), generatore, gens1.GetLength(1) - 1))
                {
                    gens1 = removerow(gens1, j);
                    j--;
                }
            }
        }


        return (gens1);
    }

    /// <summary>
    /// Returns a new 3×(n−1) matrix without column inde and leaves the input unchanged; inde must
    /// be a valid column index.
    /// </summary>
    private int[,] removerow(int[,] gens, int inde)
    {
        int[] x = new int[gens.GetLength(1)];
        int[] y = new int[gens.GetLength(1)];
        int[] z = new int[gens.GetLength(1)];
        int[,] gens1 = new int[3, gens.GetLength(1) - 1];
        for (int i = 0; i < gens.GetLength(1); i++)
        {
            x[i] = gens[0, i];
            y[i] = gens[1, i];
            z[i] = gens[2, i];
        }

        x = removeint(x, inde);
        y = removeint(y, inde);
        z = removeint(z, inde);
        for (int i = 0; i < gens.GetLength(1) - 1; i++)
        {
            gens1[0, i] = x[i];
            gens1[1, i] = y[i];
            gens1[2, i] = z[i];
        }

        return (gens1);
    }

    /// <summary>
    /// Copy of a without index k; a must not be empty and k must lie in 0..Length−1.
    /// </summary>
    private string[] remove(string[] a, int k)
    {
        string[] b = new string[a.Length - 1];
        for (int i = 0; i < k; i++)
        {
            b[i] = a[i];
        }

        for (int i = k; i < a.Length - 1; i++)
        {
            b[i] = a[i + 1];
        }

        return b;
    }

    /// <summary>
    /// Same as remove, for int arrays.
    /// </summary>
    private int[] removeint(int[] a, int k)
    {
        int[] b = new int[a.Length - 1];
        for (int i = 0; i < k; i++)
        {
            b[i] = a[i];
        }

        for (int i = k; i < a.Length - 1; i++)
        {
            b[i] = a[i + 1];
        }

        return b;
    }


    /// <summary>
    /// Parses tuple text into a 3×n matrix. Parts are split on ;, a leading empty part is dropped
    /// and parentheses are removed. A part with exactly three comma fields is parsed, with empty
    /// fields read as 0; any other part becomes a zero column. So (1,,2);3 yields columns (1,0,2)
    /// and (0,0,0). Fields go to int.Parse, so non-numeric text throws, and callers clean the text
    /// with pulisci first. numero is the part count.
    /// </summary>
    public gens generatori(string a)
    {
        gens risultato = new gens();
        string[] gens = a.Split(new char[1] { ';' });

        // Only the first part is checked here; other empty parts become zero columns.
        if (gens[0] == "")
        {
            gens = remove(gens, 0);
        }

        int num = gens.Length;
        for (int i = 0; i < num; i++)
        {
            gens[i] = gens[i].Replace("(", "");
            gens[i] = gens[i].Replace(")", "");
        }

        int[,] bb = new int[3, num];
        for (int i = 0; i < 3; i++)
        {
            for (int k = 0; k < num; k++)
            {
                if (gens[k].Split(new char[1] { ',' }).Length == 3)
                {
                    if (gens[k].Split(new char[1] { ',' })[i] != "")
                    {
                        bb[i, k] = int.Parse(gens[k].Split(new char[1] { ',' })[i]);
                    }
                    else
                    {
                        bb[i, k] = 0;
                    }
                }
                else
                {
                    bb[i, k] = 0;
                }
            }
        }

        risultato.numero = num;
        risultato.generators = bb;
        return risultato;
    }

    /// <summary>
    /// Largest value in row w over all columns; gens needs at least one column.
    /// </summary>
    private int massimo(int[,] gens, int w)
    {
        int leng = gens.GetLength(1);
        int max = gens[w, 0];
        for (int i = 0; i < leng - 1; i++)
        {
            max = Mathf.Max(max, gens[w, i + 1]);
        }

        return (max);
    }

    /// <summary>
    /// True when some generator is at most e in every coordinate, meaning e lies in the ideal. For
    /// example, (2,1,0) is covered by (2,0,0) but (1,1,0) is not.
    /// </summary>
    private bool cista(int[,] gens, int[] e, int bb)
    {
        bool g = false;
        for (int i = 0; i < gens.GetLength(1); i++)
        {
            if ((e[0] >= gens[0, i] && e[1] >= gens[1, i] && e[2] >= gens[2, i]))
            {
                g = true;
            }
        }

        return (g);
    }

    /// <summary>
    /// Flags, per axis, whether some generator is zero in the other two coordinates; for example,
    /// (3,0,0) sets g[0]. The check runs only with more than two generators, so smaller sets report
    /// all false. A (0,0,0) column sets only g[0], because the else-if chain stops at the first
    /// match.
    /// </summary>
    public bool[] finito(int[,] gens)
    {
        bool[] g = new bool[3];
        for (int i = 0; i < 3; i++)
        {
            g[i] = false;
        }

        if (gens.GetLength(1) > 2)
        {
            for (int i = 0; i < gens.GetLength(1); i++)
            {
                if (gens[1, i] == 0 & gens[2, i] == 0)
                {
                    g[0] = true;
                }
                else if (gens[0, i] == 0 & gens[2, i] == 0)
                {
                    g[1] = true;
                }
                else if (gens[0, i] == 0 & gens[1, i] == 0)
                {
                    g[2] = true;
                }
            }
        }

        return (g);
    }

    /// <summary>
    /// Tuple text to monomial text. Each column prints x, y, z followed by ^ and the exponent when
    /// it is above 1, bare when it is 1, and omitted when it is 0; columns are joined with commas,
    /// so (2,1,0);(0,0,1) gives x^2y,z. Input exactly "(0,0,0)", or an empty result, gives "1".
    /// generatori is re-run at each use and returns the same result each time.
    /// </summary>
    public string conversione(string gens1)
    {
        string ideal = "1";
        if (gens1 != "(0,0,0)")
        {
            int[,] gens = generatori(gens1).generators;
            string[,] str = new string[3, generatori(gens1).numero];
            string[] parti = new string[generatori(gens1).numero];
            for (int i = 0; i < generatori(gens1).numero; i++)
            {
                if (gens[0, i] != 0)
                {
                    if (gens[0, i] != 1)
                    {
                        str[0, i] = ("x^" + gens[0, i].ToString());
                    }
                    else
                    {
                        str[0, i] = ("x");
                    }
                }
            }

            for (int i = 0; i < generatori(gens1).numero; i++)
            {
                if (gens[1, i] != 0)
                {
                    if (gens[1, i] != 1)
                    {
                        str[1, i] = ("y^" + gens[1, i]);
                    }
                    else
                    {
                        str[1, i] = ("y");
                    }
                }
            }

            for (int i = 0; i < generatori(gens1).numero; i++)
            {
                if (gens[2, i] != 0)
                {
                    if (gens[2, i] != 1)
                    {
                        str[2, i] = ("z^" + gens[2, i]);
                    }
                    else
                    {
                        str[2, i] = ("z");
                    }
                }
            }

            for (int i = 0; i < generatori(gens1).numero; i++)
            {
                parti[i] = str[0, i] + str[1, i] + str[2, i];
            }

            ideal = String.Join(",", parti);
            if (ideal == "")
            {
                ideal = "1";
            }
        }

        return ideal;
    }

    /// <summary>
    /// Matrix to tuple text: each column becomes (a,b,c), joined with ;, so columns (2,1,0) and
    /// (0,0,1) give (2,1,0);(0,0,1).
    /// </summary>
    public string conversint(int[,] gens)
    {
        string[] parti = new string[gens.GetLength(1)];
        for (int i = 0; i < gens.GetLength(1); i++)
        {
            parti[i] = gens[0, i] + "," + gens[1, i] + "," + gens[2, i];
        }

        string idea = String.Join(");(", parti);
        idea = "(" + idea + ")";
        return idea;
    }

    /// <summary>
    /// Monomial text to tuple text, the reverse of conversione; "1" gives (0,0,0). Entries are
    /// split on commas and empty ones dropped. For each variable in an entry: absent gives 0;
    /// alone, the text after ^ is the exponent, or 1 without ^; with other variables, the text from
    /// that letter to the next letter or the end is stripped of the letter and ^, and empty means
    /// 1. x^2y gives (2,1,0).
    /// </summary>
    public string conversione2(string gens)
    {
        string idea = "(0,0,0)";
        if (gens != "1")
        {
            string[] a = gens.Split(new char[1] { ',' });
            for (int i1 = 0; i1 < a.Length; i1++)
            {
                if (a[i1] == "")
                {
                    a = remove(a, i1);
                    i1--;
                }
            }

            string[,] qq = new string[3, a.Length];
            for (int j = 0; j < a.Length; j++)
            {
                if (Regex.IsMatch(a[j], "x", RegexOptions.IgnoreCase))
                {
                    qq[0, j] = a[j];
                    if (Regex.IsMatch(qq[0, j], "y", RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(qq[0, j], "z", RegexOptions.IgnoreCase))
                    {
                        int x = qq[0, j].IndexOf("x");
                        int y = qq[0, j].IndexOf("y");
                        int z = qq[0, j].IndexOf("z");
                        if (Regex.IsMatch(qq[0, j], "y", RegexOptions.IgnoreCase) &&
                            Regex.IsMatch(qq[0, j], "z", RegexOptions.IgnoreCase))
                        {
                            // Three cases by where x falls among the letters: last, first, or
                            // between. In y^3xz, x at index 3 lies between y at 0 and z at 4, so
                            // the slice runs from 3 to 4 and is "x", which strips to empty and
                            // reads as 1.
                            if (x > Mathf.Max(y, z))
                            {
                                qq[0, j] = qq[0, j].Substring(x, qq[0, j].Length - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                            else if (x < Mathf.Min(y, z))
                            {
                                qq[0, j] = qq[0, j].Substring(x, Mathf.Min(y, z) - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                            else
                            {
                                qq[0, j] = qq[0, j].Substring(x, Mathf.Max(y, z) - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[0, j], "y", RegexOptions.IgnoreCase))
                        {
                            if (x < y)
                            {
                                qq[0, j] = qq[0, j].Substring(x, y - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                            else
                            {
                                qq[0, j] = qq[0, j].Substring(x, qq[0, j].Length - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[0, j], "z", RegexOptions.IgnoreCase))
                        {
                            if (x < z)
                            {
                                qq[0, j] = qq[0, j].Substring(x, z - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                            else
                            {
                                qq[0, j] = qq[0, j].Substring(x, qq[0, j].Length - x);
                                qq[0, j] = qq[0, j].Replace("x", "");
                                qq[0, j] = qq[0, j].Replace("^", "");
                                if (qq[0, j] == "")
                                {
                                    qq[0, j] = "1";
                                }
                            }
                        }
                    }
                    else if (qq[0, j].Split(new char[1] { '^' }).Length == 2)
                    {
                        qq[0, j] = qq[0, j].Replace("x^", "");
                    }
                    else
                    {
                        qq[0, j] = "1";
                    }
                }
                else
                {
                    qq[0, j] = "0";
                }

                // Same extraction for the y exponent, with cases by where y falls among x and z.
                if (Regex.IsMatch(a[j], "y", RegexOptions.IgnoreCase))
                {
                    qq[1, j] = a[j];
                    if (Regex.IsMatch(qq[1, j], "x", RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(qq[1, j], "z", RegexOptions.IgnoreCase))
                    {
                        int x = qq[1, j].IndexOf("x");
                        int y = qq[1, j].IndexOf("y");
                        int z = qq[1, j].IndexOf("z");
                        if (Regex.IsMatch(qq[1, j], "x", RegexOptions.IgnoreCase) &&
                            Regex.IsMatch(qq[1, j], "z", RegexOptions.IgnoreCase))
                        {
                            if (y > Mathf.Max(x, z))
                            {
                                qq[1, j] = qq[1, j].Substring(y, qq[1, j].Length - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                            else if (y < Mathf.Min(x, z))
                            {
                                qq[1, j] = qq[1, j].Substring(y, Mathf.Min(x, z) - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                            else
                            {
                                qq[1, j] = qq[1, j].Substring(y, Mathf.Max(x, z) - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[1, j], "x", RegexOptions.IgnoreCase))
                        {
                            if (y < x)
                            {
                                qq[1, j] = qq[1, j].Substring(y, x - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                            else
                            {
                                qq[1, j] = qq[1, j].Substring(y, qq[1, j].Length - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[1, j], "z", RegexOptions.IgnoreCase))
                        {
                            if (y < z)
                            {
                                qq[1, j] = qq[1, j].Substring(y, z - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                            else
                            {
                                qq[1, j] = qq[1, j].Substring(y, qq[1, j].Length - y);
                                qq[1, j] = qq[1, j].Replace("y", "");
                                qq[1, j] = qq[1, j].Replace("^", "");
                                if (qq[1, j] == "")
                                {
                                    qq[1, j] = "1";
                                }
                            }
                        }
                    }
                    else if (qq[1, j].Split(new char[1] { '^' }).Length == 2)
                    {
                        qq[1, j] = qq[1, j].Replace("y^", "");
                    }
                    else
                    {
                        qq[1, j] = "1";
                    }
                }
                else
                {
                    qq[1, j] = "0";
                }

                // Same extraction for the z exponent, with cases by where z falls among x and y.
                if (Regex.IsMatch(a[j], "z", RegexOptions.IgnoreCase))
                {
                    qq[2, j] = a[j];
                    if (Regex.IsMatch(qq[2, j], "y", RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(qq[2, j], "x", RegexOptions.IgnoreCase))
                    {
                        int x = qq[2, j].IndexOf("x");
                        int y = qq[2, j].IndexOf("y");
                        int z = qq[2, j].IndexOf("z");
                        if (Regex.IsMatch(qq[2, j], "y", RegexOptions.IgnoreCase) &&
                            Regex.IsMatch(qq[2, j], "x", RegexOptions.IgnoreCase))
                        {
                            if (z > Mathf.Max(x, y))
                            {
                                qq[2, j] = qq[2, j].Substring(z, qq[2, j].Length - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                            else if (z < Mathf.Min(x, y))
                            {
                                qq[2, j] = qq[2, j].Substring(z, Mathf.Min(x, y) - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                            else
                            {
                                qq[2, j] = qq[2, j].Substring(z, Mathf.Max(x, y) - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[2, j], "y", RegexOptions.IgnoreCase))
                        {
                            if (z < y)
                            {
                                qq[2, j] = qq[2, j].Substring(z, y - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                            else
                            {
                                qq[2, j] = qq[2, j].Substring(z, qq[2, j].Length - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                        }
                        else if (Regex.IsMatch(qq[2, j], "x", RegexOptions.IgnoreCase))
                        {
                            if (z < x)
                            {
                                qq[2, j] = qq[2, j].Substring(z, x - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                            else
                            {
                                qq[2, j] = qq[2, j].Substring(z, qq[2, j].Length - z);
                                qq[2, j] = qq[2, j].Replace("z", "");
                                qq[2, j] = qq[2, j].Replace("^", "");
                                if (qq[2, j] == "")
                                {
                                    qq[2, j] = "1";
                                }
                            }
                        }
                    }
                    else if (qq[2, j].Split(new char[1] { '^' }).Length == 2)
                    {
                        qq[2, j] = qq[2, j].Replace("z^", "");
                    }
                    else
                    {
                        qq[2, j] = "1";
                    }
                }
                else
                {
                    qq[2, j] = "0";
                }
            }

            string[] parti = new string[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                parti[i] = qq[0, i] + "," + qq[1, i] + "," + qq[2, i];
            }

            // An entry list emptied by the removal step gives the zero tuple.
            idea = String.Join(");(", parti);
            if (idea == "")
            {
                idea = "0,0,0";
            }

            idea = "(" + idea + ")";
        }

        return idea;
    }

    /// <summary>
    /// Componentwise maximum of every pair of columns: a's column k / nb with b's column k % nb,
    /// where nb is b's column count. With 3 columns in b, k = 4 pairs a's column 1 with b's column
    /// 1. The na·nb results are usually redundant, so callers reduce them with minimalize.
    /// </summary>
    private int[,] interseca(int[,] a, int[,] b)
    {
        int[,] c = new int[3, a.GetLength(1) * b.GetLength(1)];
        for (int k = 0; k < c.GetLength(1); k++)
        {
            for (int w = 0; w < 3; w++)
            {
                c[w, k] = Mathf.Max(a[w, k / b.GetLength(1)], b[w, k % b.GetLength(1)]);
            }
        }

        return c;
    }

    /// <summary>
    /// Componentwise sum of every pair of columns, in the same order as interseca: gens column i
    /// with gens1 column j lands at i·m + j, where m is gens1's column count.
    /// </summary>
    private int[,] prod(int[,] gens, int[,] gens1)
    {
        int cont = 0;
        int[,] bb = new int[3, gens.GetLength(1) * gens1.GetLength(1)];
        for (int i = 0; i < gens.GetLength(1); i++)
        {
            for (int j = 0; j < gens1.GetLength(1); j++)
            {
                bb[0, cont] = (gens[0, i] + gens1[0, j]);
                bb[1, cont] = (gens[1, i] + gens1[1, j]);
                bb[2, cont] = (gens[2, i] + gens1[2, j]);
                cont++;
            }
        }

        return bb;
    }

    /// <summary>
    /// Cleans tuple text. It drops one trailing and one leading ;, then spaces and every character
    /// other than digits, parentheses, ; and comma, then empty ; parts. "; (1, 2,x3);;" becomes
    /// "(1,2,3)". A minus sign is dropped, so numbers read as non-negative. Empty input or output
    /// gives "1", which generatori reads as one zero column.
    /// </summary>
    public string pulisci(string idea)
    {
        if(idea == "")
        {
            return "1"; 
        }
        // The empty case has already returned, so Substring has a last character to read.
        if (idea.Substring(idea.Length - 1) == ";")
        {
            idea = idea.Substring(0,idea.Length-1);
        }
        if (idea.StartsWith(";"))
        {
            idea = idea.Substring(1);
        }
        idea = idea.Replace(" ", "");
        for (int i = 0; i < idea.Length; i++)
        {
            if (idea.Substring(i, 1) != "0"
                && idea.Substring(i, 1) != "1"
                && idea.Substring(i, 1) != "2"
                && idea.Substring(i, 1) != "3"
                && idea.Substring(i, 1) != "4"
                && idea.Substring(i, 1) != "5"
                && idea.Substring(i, 1) != "6"
                && idea.Substring(i, 1) != "7"
                && idea.Substring(i, 1) != "8"
                && idea.Substring(i, 1) != "9"
                && idea.Substring(i, 1) != "("
                && idea.Substring(i, 1) != ")"
                && idea.Substring(i, 1) != ";"
                && idea.Substring(i, 1) != ",")
            {
                if (i == 0)
                {
                    idea = idea.Substring(1, idea.Length - 1);
                }
                else
                {
                    idea = idea.Substring(0, i) + idea.Substring(i + 1, idea.Length - i - 1);
                }
                // Stays on the same index after a removal, because the next character has moved
                // into it.
                i--;
            }
        }

        string[] a = idea.Split(new char[1] { ';' });
        for (int i1 = 0; i1 < a.Length; i1++)
        {
            if (a[i1] == "")
            {
                a = remove(a, i1);
                i1--;
            }
        }
        idea = string.Join(";", a);
        return idea == "" ? "1" : idea;
    }

    /// <summary>
    /// Cleans monomial text. A 0 right after ^ is dropped, so x^05 reads as x^5. * signs from
    /// esporta are removed, then every character other than digits, x, y, z, comma and ^, and then
    /// empty comma parts. "x^2 * y, ,z" becomes x^2y,z. Unlike pulisci, empty text stays empty.
    /// </summary>
    public string pulisci1(string idea)
    {
        idea = idea.Replace("^0", "^");
        idea = idea.Replace("*", "");
        for (int i = 0; i < idea.Length; i++)
        {
            if (idea.Substring(i, 1) != "0"
                && idea.Substring(i, 1) != "1"
                && idea.Substring(i, 1) != "2"
                && idea.Substring(i, 1) != "3"
                && idea.Substring(i, 1) != "4"
                && idea.Substring(i, 1) != "5"
                && idea.Substring(i, 1) != "6"
                && idea.Substring(i, 1) != "7"
                && idea.Substring(i, 1) != "8"
                && idea.Substring(i, 1) != "9"
                && idea.Substring(i, 1) != "x"
                && idea.Substring(i, 1) != "y"
                && idea.Substring(i, 1) != "z"
                && idea.Substring(i, 1) != ","
                && idea.Substring(i, 1) != "^")
            {
                if (i == 0)
                {
                    idea = idea.Substring(1, idea.Length - 1);
                }
                else
                {
                    idea = idea.Substring(0, i) + idea.Substring(i + 1, idea.Length - i - 1);
                }

                i--;
            }
        }

        string[] a = idea.Split(new char[1] { ',' });
        for (int i1 = 0; i1 < a.Length; i1++)
        {
            if (a[i1] == "")
            {
                a = remove(a, i1);
                i1--;
            }
        }
        idea = string.Join(",", a);
        return idea;
    }

    /// <summary>
    /// Destroys every child of the object named grafico and zeroes dim and finalhs; it runs before
    /// each drawing so counts start fresh. Unity's Destroy takes effect at the end of the frame, so
    /// the loop over the children still sees all of them.
    /// </summary>
    public void distruggi()
    {
        foreach (Transform child in GameObject.Find("grafico").transform)
        {
            Destroy(child.gameObject);
        }
        dim = 0;
        finalhs = "";
    }
    /// <summary>
    /// When done is false, redraws ideale once in 3D. The text is parsed as tuples even when brack
    /// is set and converted to monomials only afterwards, so ideale must hold tuple text when done
    /// is cleared.
    /// </summary>
    void Update()
    {
        if (done == false)
        {
            ideale = pulisci(ideale);
            int[,] a = generatori(ideale).generators;
            a = minimalize(a, a.GetLength(1));
            ideale = conversint(a);
            grafico3(a);
            if (brack)
            {
                ideale = conversione(ideale);
            }
            done = true;
        }
    }

    /// <summary>
    /// Returns slots k+1 to h+1 as h+1−k strings, with "" for unset keys; carica(29, 0) gives all
    /// thirty slots. A k outside 0..h gives an empty array.
    /// </summary>
    private string[] carica(int h,int k)
    {
        if(-1<k && k<=h)
        {
            int size1 = h+1-k;
            var ff = new string[size1];
            for (int i = 0; i < size1; i++)
            {
                ff[i] = (PlayerPrefs.GetString("ideale"+(k+i+1), ""));
            }
            return ff;
        }
        else
        {
            var ff = new string[0];
            return ff;
        }
    }

    /// <summary>
    /// Inserts at slot 1. Slots 29 down to 1 each move one place down and the old slot 30 text is
    /// lost; copying from 30 downward moves each value before it is overwritten.
    /// </summary>
    private void salvatore(string gens)
    {
        
        for(int i = 30; i>1; i--)
        {
            PlayerPrefs.SetString("ideale" + i, (PlayerPrefs.GetString("ideale" + (i-1), "")));
        }
        PlayerPrefs.SetString("ideale1", gens);
    }

    /// <summary>
    /// Deletes slot h, from 1 to 30, by moving slots h+1 to 30 up one place and emptying slot 30.
    /// The ascending order copies each value before it is overwritten. For h = 30 only the clearing
    /// runs.
    /// </summary>
    private void dimentica(int h)
    {
        for (int i = h; i < 30; i++)
        {
            PlayerPrefs.SetString("ideale" + i, (PlayerPrefs.GetString("ideale" + (i+1), "")));
        }
        PlayerPrefs.SetString("ideale30","");
    }

    /// <summary>
    /// Draws a flat view that drops coordinate novar (0 for x, 1 for y, 2 for z). It places a
    /// square at each cell of the remaining plane whose point at zero height lies outside the
    /// ideal, and over each cell the number of outside points along the dropped axis. dim becomes
    /// the sum of those numbers, the same count grafico3 gives. Nothing is drawn unless all three
    /// pure powers exist.
    /// </summary>
    public void grafico2(int novar, int[,] gens)
    {
        GameObject[] glifi = new GameObject[] { x0, x1, x2, x3, x4, x5, x6, x7, x8, x9, xx, xy, xz };
        distruggi();
        GameObject.Find("grafico").transform.rotation = Quaternion.Euler(0, 0, 0);
        if (!finito(gens)[0] || !finito(gens)[1] || !finito(gens)[2])
        {
            return;
        }
        int leng = gens.GetLength(1);
        // genss keeps the two remaining coordinates in x, y, z order, and its maxima size the
        // grid.
        int[,] genss = new int[2, leng];
        for (int i = 0; i < leng; i++)
        {
            if (novar == 0)
            {
                genss[0, i] = gens[1, i];
                genss[1, i] = gens[2, i];
            }
            else if (novar == 1)
            {
                genss[0, i] = gens[0, i];
                genss[1, i] = gens[2, i];
            }

            else if (novar == 2)
            {
                genss[0, i] = gens[0, i];
                genss[1, i] = gens[1, i];
            }
        }
        Vector3 centro = new Vector3(massimo(genss, 0) / 2, 0, massimo(genss, 1) / 2);
        // conta[i, j] counts outside points above cell (i, j). With (2,0,0),(0,2,0),(0,0,1) and
        // novar 2, each of the cells (0,0),(0,1),(1,0),(1,1) counts 1 because z = 1 is already
        // covered, so dim is 4.
        int[,] conta = new int[massimo(genss, 0) + 1, massimo(genss, 1) + 1];
        for (int i = 0; i < (massimo(genss, 0) + 1); i++)
        {
            for (int j = 0; j < (massimo(genss, 1) + 1); j++)
            {
                int[] punto = new int[3];
                if (novar == 0)
                {
                    punto[0] = 0;
                    punto[1] = i;
                    punto[2] = j;
                }
                else if (novar == 1)
                {
                    punto[1] = 0;
                    punto[0] = i;
                    punto[2] = j;
                }
                else if (novar == 2)
                {
                    punto[2] = 0;
                    punto[0] = i;
                    punto[1] = j;
                }

                // Squares mark only cells of the layer where the dropped coordinate is 0; higher
                // layers are only counted.
                if (!cista(gens, punto, leng))
                {
                    Instantiate(quadrato, new Vector3(i, 0, j) - centro,
                        transform.rotation, graf.transform
                    );
                }
            }
        }

        // Layers run from 0 to that axis maximum; outside points never go past it, because a pure
        // power bounds the axis.
        for (int la = 0; la < (massimo(gens, novar) + 1); la++)
        {
            for (int i = 0; i < (massimo(genss, 0) + 1); i++)
            {
                for (int j = 0; j < (massimo(genss, 1) + 1); j++)
                {
                    int[] punto = new int[3];
                    if (novar == 0)
                    {
                        punto[0] = la;
                        punto[1] = i;
                        punto[2] = j;
                    }
                    else if (novar == 1)
                    {
                        punto[1] = la;
                        punto[0] = i;
                        punto[2] = j;
                    }
                    else if (novar == 2)
                    {
                        punto[2] = la;
                        punto[0] = i;
                        punto[1] = j;
                    }

                    if (!(cista(gens, punto, leng)))
                    {
                        conta[i, j] += 1;
                    }
                }
            }
        }

        for (int i = 0; i < (massimo(genss, 0) + 1); i++)
        {
            for (int j = 0; j < (massimo(genss, 1) + 1); j++)
            {
                if (conta[i, j] > 0)
                {
                    string cifre = conta[i, j].ToString();
                    int leng1 = cifre.Length;

                    for (int v = 0; v < leng1; v++)
                    {
                        // Digits sit 0.1 above the square, 0.2 apart and shifted left by half the
                        // digit count, so 12 gets x offsets −0.2 and 0.
                        Instantiate(glifi[cifre[v] - '0'],
                            new Vector3(i + (-(leng1 / 2) + v) * 0.2f, 0.1f, j)
                            - centro,
                            transform.rotation, graf.transform
                        );
                    }
                }
            }
        }

        for (int i = 0; i < (massimo(genss, 0) + 1); i++)
        {
            for (int j = 0; j < (massimo(genss, 1) + 1); j++)
            {
                dim = dim + conta[i, j];
            }
        }
        // Leaves the drawing rotated by (−90, 225, 0); the annurot button and the next grafico2
        // call reset it.
        GameObject.Find("grafico").transform.rotation=Quaternion.Euler(-90, 225, 0);
    }

    /// <summary>
    /// Inserts * between the variables of each comma-separated monomial, relying on the x, y, z
    /// order that conversione writes. With x present, * goes before y and z, so x^2yz becomes
    /// x^2*y*z; with only y, it goes before z, so y^3z becomes y^3*z.
    /// </summary>
    private string esporta(string gens)
    {
        string[] a = gens.Split(new char[1] { ',' });
        for(int i=0;i<a.Length;i++)
        {
            if (Regex.IsMatch(a[i], "x", RegexOptions.IgnoreCase))
            {
                a[i] = a[i].Replace("y", "*y");
                a[i] = a[i].Replace("z", "*z");
            }
            else if (Regex.IsMatch(a[i], "y", RegexOptions.IgnoreCase))
            {
                a[i] = a[i].Replace("z", "*z");
            }
        }
        return String.Join(",", a);
    }
}
