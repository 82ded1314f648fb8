// One test a job of shared/jobs.md, through the example's scene and ExampleClass as the program joins them,
// then the branches the jobs rest on.
using System.IO;
using UnityEngine;
using Xunit;

public class lavori
{
    /// <summary>
    /// x^2, y^2, z^2 and xy in exponent notation; outside it lie 1, z, y, yz, x and xz, which is
    /// why the job below expects six boxes.
    /// </summary>
    private const string ideale = "(2,0,0);(0,2,0);(0,0,2);(1,1,0)";

    [Fact]
    public void lavoro1_disegna_la_scala_e_niente_per_un_ideale_non_artiniano()
    {
        scena s = banco.nuova();
        // HS counts those six by degree: one of degree 0 (1), three of degree 1 (x, y, z) and two
        // of degree 2 (yz, xz), giving 1,3,2.
        string schermo = s.fai("type 1 " + ideale, "click go");
        Assert.Equal("box(0, 0, 0) box(0, 0, 1) box(0, 1, 0) box(0, 1, 1) box(1, 0, 0) box(1, 0, 1)", s.grafo());
        Assert.Contains("\"Colength =6\" \"HS =1,3,2\"", schermo);
        // With no pure power of z the ideal is not Artinian, so nothing is drawn and the colength
        // reads 0.
        schermo = s.fai("type 1 (2,0,0);(0,3,0)", "click go");
        Assert.Equal("", s.grafo());
        Assert.Contains("\"Colength =0\"", schermo);
        // A field that cleans down to no generator is read as the unit ideal (0,0,0).
        s.fai("type 1 ;", "click go");
        Assert.Equal("(0,0,0)", s.esempio.ideale);
    }

    [Fact]
    public void lavoro2_aggiunge_un_generatore()
    {
        scena s = banco.nuova();
        s.fai("type 1 (3,0,0);(0,3,0);(0,0,3)", "type 2 1", "type 3 1", "click aggiungere");
        Assert.Equal("(3,0,0);(0,3,0);(0,0,3);(1,1,0)", s.esempio.ideale);
        // "a" reads as exponent 0 while field 3 still holds 1, so the new generator is (0,1,0), y;
        // it divides (0,3,0) and (1,1,0), which drop out of the minimal generators.
        s.fai("type 2 a", "click aggiungere");
        Assert.Equal("(3,0,0);(0,0,3);(0,1,0)", s.esempio.ideale);
        // In letter notation y likewise swallows y^3, and the new generator goes last.
        s.fai("click noparente", "type 1 x^3,y^3,z^3", "click aggiungere");
        Assert.Equal("x^3,z^3,y", s.esempio.ideale);
    }

    [Fact]
    public void lavoro3_cambia_notazione_e_un_nuovo_avvio_riporta_la_lista()
    {
        scena s = banco.nuova();
        // The ideal is saved, then switched to letters with the list open; the multiplier field
        // shows the unit as "1", and as "(0,0,0)" once back in exponents.
        s.fai("type 1 " + ideale, "click floppy", "click noparente", "click cart");
        Assert.Equal("x^2,y^2,z^2,xy", s.esempio.ideale);
        Assert.Equal("1", s.esempio.molt);
        Assert.Contains("\"1. x^2,y^2,z^2,xy\"", s.schermo());
        s.fai("click parente");
        Assert.Equal(ideale, s.esempio.ideale);
        Assert.Equal("(0,0,0)", s.esempio.molt);
        Assert.Contains("\"1. " + ideale + "\"", s.schermo());
        s.fai("click noparente");
        // A new scene stands for a restart: the list must come back from the prefs file that the
        // stub's PlayerPrefs writes under the test's home folder.
        s = new scena();
        Assert.Contains("\"1. " + ideale + "\"", s.fai("click cart"));
    }

    [Fact]
    public void lavoro4_copia_i_generatori_minimali()
    {
        scena s = banco.nuova();
        // (0,0,2) repeats a generator and (3,1,0) is a multiple of (2,0,0), so only the ideal's
        // four generators are copied; the added "\n" makes Contains check that the clipboard line
        // ends there.
        Assert.Contains("clipboard: " + ideale + "\n", s.fai("type 1 (0,0,2);(3,1,0);" + ideale, "click copy") + "\n");
        // On the clipboard the letter notation writes a product with "*", as x*y, not xy.
        Assert.Contains("clipboard: x^2,y^2,z^2,x*y\n", s.fai("click noparente", "click copy") + "\n");
    }

    [Fact]
    public void lavoro5_salva_in_cima_alla_lista_di_30_che_sopravvive_al_riavvio()
    {
        scena s = banco.nuova();
        // 31 saves into a list of 30, newest first, so the first save, (1,0,0), falls off.
        for (int k = 1; k <= 31; k++)
        {
            s.fai("type 1 (" + k + ",0,0);(0,1,0);(0,0,1)", "click floppy");
        }
        s = new scena();
        string schermo = s.fai("click cart");
        Assert.Contains("\"1. (31,0,0);(0,1,0);(0,0,1)\" [ico1] \"2. (30,0,0);(0,1,0);(0,0,1)\"", schermo);
        // The stub's scrollbar clamps 99 down to 7, the furthest it goes, where entry 30 is the
        // last row shown.
        Assert.Contains("\"30. (2,0,0);(0,1,0);(0,0,1)\" [ico1] scroll=7", s.fai("scroll 99"));
    }

    [Fact]
    public void lavoro6_carica_cancella_scorre_e_ripulisce_la_lista()
    {
        scena s = banco.nuova();
        for (int k = 1; k <= 5; k++)
        {
            s.fai("type 1 (" + k + ",0,0);(0,1,0);(0,0,1)", "click floppy");
        }
        Assert.Contains("[nocart]", s.fai("click cart"));
        // Entries are newest first, so entry 2 of saves 1 to 5 is the fourth save, (4,0,0).
        s.fai("click ico1 2");
        Assert.Equal("(4,0,0);(0,1,0);(0,0,1)", s.esempio.ideale);
        // Trash turns the row icons from ico1 to ico2, and clicking row 1 deletes (5,...); the
        // five rows then end on an empty fifth one.
        string schermo = s.fai("click trash", "click ico2 1");
        Assert.Contains("\"1. (4,0,0);(0,1,0);(0,0,1)\" [ico2] \"2. (3,0,0);(0,1,0);(0,0,1)\"", schermo);
        Assert.Contains("\"4. (1,0,0);(0,1,0);(0,0,1)\" [ico2] \"5. \"", schermo);
        Assert.Contains("\"3. (2,0,0);(0,1,0);(0,0,1)\" [ico2] \"4. (1,0,0)", s.fai("scroll 2"));
        // Rows count from the scrolled view: after scrolling by 2, row 1 shows entry 3, (2,...),
        // and that is the one deleted, leaving 4, 3 and 1.
        schermo = s.fai("click ico2 1", "scroll 0");
        Assert.Contains("\"1. (4,0,0);(0,1,0);(0,0,1)\" [ico2] \"2. (3,0,0);(0,1,0);(0,0,1)\" [ico2] \"3. (1,0,0);(0,1,0);(0,0,1)\" [ico2] \"4. \"", schermo);
        // Field 1 still shows the loaded ideal, so its text is cut from the screen before checking
        // that no list entry remains.
        Assert.DoesNotContain("(0,1,0)", s.fai("click ripulire").Replace("1:\"(4,0,0);(0,1,0);(0,0,1)\"", ""));
        Screen.height = 1350;
        try
        {
            // a window that shows 29 of the 30 entries still scrolls to the last
            Assert.Contains("\"30. \" [ico2] scroll=1", s.fai("scroll 1"));
        }
        finally
        {
            // Screen is static and shared by every test, so the height is put back even when the
            // assertion fails.
            Screen.height = 1080;
        }
        Assert.Contains("[cart]", s.fai("click nocart"));
    }

    [Fact]
    public void lavoro7_il_tastierino_scrive_nelle_due_notazioni()
    {
        scena s = banco.nuova();
        // Cancel starts from (0,0,0); the keys then add ";(3,07", backspace removes the 7, and ")"
        // closes the generator.
        s.fai("click cancella", "click tastieri", "click ;", "click (", "click 3", "click ,", "click 0", "click 7", "click backspace", "click )");
        Assert.Equal("(0,0,0);(3,0)", s.esempio.ideale);
        Assert.Contains("[tastieri]", s.fai("click tastierino"));
        s.fai("click noparente", "click cancella", "click tastieri", "click ,", "click x", "click ^", "click 2", "click y", "click z");
        Assert.Equal("1,x^2yz", s.esempio.ideale);
        Assert.Contains("[tastieri]", s.fai("click tastierino"));
    }

    /// <summary>
    /// (3,0,0);(0,2,0);(0,0,1);(1,1,0) leaves the boxes 1, x, x^2 and y; each view sums them along
    /// the missing axis, and each count label sits at height 0.1 above its square.
    /// </summary>
    [Fact]
    public void lavoro8_proietta_in_due_dimensioni_e_conta_le_scatole_di_ogni_cella()
    {
        scena s = banco.nuova();
        string schermo = s.fai("type 1 (3,0,0);(0,2,0);(0,0,1);(1,1,0)", "click Dim2");
        Assert.Equal("square(-1, 0, -1) square(-1, 0, 0) square(0, 0, -1) square(1, 0, -1) 1(-1, 0.1, -1) 1(-1, 0.1, 0) 1(0, 0.1, -1) 1(1, 0.1, -1)", s.grafo());
        Assert.Contains("\"Colength =4\"", schermo);
        Assert.Contains("[Dim3]", schermo);
        Assert.Contains("[ayx] [axz] [ayz]", schermo);
        // Collapsing y puts both boxes with x exponent 0 into one cell, giving counts 2, 1, 1; the
        // chosen plane's button shows its letters swapped.
        Assert.Contains("[axy] [azx] [ayz]", s.fai("click axz"));
        Assert.Equal("square(-1, 0, 0) square(0, 0, 0) square(1, 0, 0) 2(-1, 0.1, 0) 1(0, 0.1, 0) 1(1, 0.1, 0)", s.grafo());
        // Collapsing x puts 1, x and x^2 into one cell, giving counts 3 and 1.
        Assert.Contains("[axy] [axz] [azy]", s.fai("click ayz"));
        Assert.Equal("square(-1, 0, 0) square(0, 0, 0) 3(-1, 0.1, 0) 1(0, 0.1, 0)", s.grafo());
        Assert.Contains("\"Colength =4\"", s.fai("click Dim3"));
        Assert.Equal("box(0, 0, 0) box(0, 1, 0) box(1, 0, 0) box(2, 0, 0)", s.grafo());
        Assert.Contains("\"Colength =0\"", s.fai("type 1 (2,0,0);(0,3,0)", "click Dim2"));
        Assert.Equal("", s.grafo());
    }

    [Fact]
    public void lavoro9_trascinare_ruota_il_grafico()
    {
        scena s = banco.nuova();
        s.fai("type 1 " + ideale, "click go", "drag 10 5");
        // The stub keeps Euler angles as summed, so the drag's rotation reads negative rather than
        // wrapped past 360.
        Assert.Equal("(-4, 4, 0)", s.grafico.transform.rotation.eulerAngles.ToString());
        s.fai("click annurot");
        Assert.Equal("(0, 0, 0)", s.grafico.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void lavoro10_muove_la_camera()
    {
        scena s = banco.nuova();
        Assert.Contains("camera (6, 1, 8)", s.fai("click okcam", "click su", "click su", "click giu", "click dx", "click piu", "click meno", "click sx", "click dx"));
        Assert.Contains("camera (7, 0, 7)", s.fai("click reset"));
        Assert.Contains("[okcam]", s.fai("click nocam"));
    }

    [Fact]
    public void lavoro11_ideale_unita_e_ideale_massimale()
    {
        scena s = banco.nuova();
        // Both buttons, trivial and maximal, give x, y and z, whichever the notation.
        s.fai("type 1 " + ideale, "click cancella");
        Assert.Equal("(0,0,0)", s.esempio.ideale);
        s.fai("click trivial");
        Assert.Equal("(1,0,0);(0,1,0);(0,0,1)", s.esempio.ideale);
        s.fai("click noparente", "click cancella");
        Assert.Equal("1", s.esempio.ideale);
        s.fai("click maximal");
        Assert.Equal("x,y,z", s.esempio.ideale);
    }

    [Fact]
    public void lavoro12_prodotto_e_intersezione()
    {
        scena s = banco.nuova();
        // The product of x^2,y,z and x,y^2,z is x^3,x^2y^2,x^2z,xy,y^3,yz,xz,y^2z,z^2; x^2y^2,
        // x^2z and y^2z are multiples of xy, xz and yz, so six generators remain.
        s.fai("click noparente", "type 1 x^2,y,z", "type 5 x,y^2,z", "click per", "click go");
        Assert.Equal("x^3,xy,y^3,yz,xz,z^2", s.esempio.ideale);
        Assert.StartsWith("box(0, 0, 0) box(0, 0, 1) box(0, 1, 0) box(0, 2, 0) box(1, 0, 0) box(2, 0, 0) label", s.grafo());
        // Field 5 still holds x,y^2,z; the lcms x^2, xy, y^2 and z divide all the others, so they
        // are the intersection.
        s.fai("type 1 x^2,y,z", "click intersect", "click go");
        Assert.Equal("x^2,xy,y^2,z", s.esempio.ideale);
        Assert.Equal("box(0, 0, 0) box(0, 1, 0) box(1, 0, 0) label(2, 0, 0)=x2 label(1, 1, 0)=xy label(0, 2, 0)=y2 label(0, 0, 1)=z", s.grafo());
    }

    [Fact]
    public void lavoro13_modifica_aggiunge_e_toglie_generatori_restando_artiniano()
    {
        scena s = banco.nuova();
        // Each pick in remove mode takes out the generator at that point.
        s.fai("click noparente", "type 1 xy,x^2,y^2,xz,z^2", "click go", "click edit", "click togli", "pick 1 1 0");
        Assert.Equal("x^2,y^2,xz,z^2", s.esempio.ideale);
        s.fai("pick 1 0 1");
        Assert.Equal("x^2,y^2,z^2", s.esempio.ideale);
        // Removing z^2 would leave no pure power of z, so the pick is refused and the ideal stays
        // Artinian.
        s.fai("pick 0 0 2");
        Assert.Equal("x^2,y^2,z^2", s.esempio.ideale);
        // The empty generators between the commas are dropped before xyz is added at the picked
        // point.
        s.fai("type 1 x^2,,,y^2,z^2", "click agg", "pick 1 1 1");
        Assert.Equal("x^2,y^2,z^2,xyz", s.esempio.ideale);
        Assert.Contains("label(1, 1, 1)=xyz", s.grafo());
        Assert.Contains("[edit]", s.fai("click redit"));
    }

    [Fact]
    public void lavoro14_la_foto_scrive_un_segnaposto_nelle_immagini()
    {
        string foto = Path.Combine(banco.casa, "Pictures", "Screenshot IBTVI.png");
        File.Delete(foto);
        Assert.Contains("screenshot: " + foto, banco.nuova().fai("click foto"));
        Assert.True(File.Exists(foto));
    }

    [Fact]
    public void lavoro15_apre_il_manuale()
    {
        // The stub only records the URL in Application.openedURL and opens nothing.
        Assert.Contains("opened: https://docs.example/IBTVI%20-%20USER%20MANUAL.pdf", banco.nuova().fai("click question"));
    }
}
