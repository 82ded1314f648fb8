// The rules the jobs rest on, through ExampleClass as a script on a GameObject: parsing, notation, Artinian ideals.
using UnityEngine;
using Xunit;

public class regole
{
    /// <summary>
    /// xUnit builds a new test class instance for each test, so every test gets a fresh GameObject
    /// and script.
    /// </summary>
    private readonly ExampleClass esempio = new GameObject("GUI").AddComponent<ExampleClass>();

    [Fact]
    public void pulisci_toglie_spazi_caratteri_estranei_e_generatori_vuoti()
    {
        // Spaces, letters and empty generators go, and an empty input becomes the unit "1".
        Assert.Equal("(1,2,0);(0,0,3)", esempio.pulisci(";(1, 2,a0);;(0,0,3);"));
        Assert.Equal("1", esempio.pulisci(""));
        // The leading zero of an exponent, "*", blank generators and the letter w are dropped.
        Assert.Equal("x^2y,z", esempio.pulisci1("x^02*y, ,z w"));
    }

    [Fact]
    public void generatori_legge_gli_esponenti_e_da_zero_a_un_generatore_malformato()
    {
        gens letti = esempio.generatori("(2,0,0);(0,1,13);(1,2)");
        Assert.Equal(3, letti.numero);
        // Each column is one generator and each row one variable; (1,2) has too few exponents, so
        // its column is all zeros.
        Assert.Equal(new int[,] { { 2, 0, 0 }, { 0, 1, 0 }, { 0, 13, 0 } }, letti.generators);
    }

    [Fact]
    public void conversione_va_e_torna_tra_le_due_notazioni()
    {
        Assert.Equal("x^2,yz,x,x^3y^10z", esempio.conversione("(2,0,0);(0,1,1);(1,0,0);(3,10,1)"));
        Assert.Equal("1", esempio.conversione("(0,0,0)"));
        // Letters may come in any order: zx^3 goes to (3,0,1).
        Assert.Equal("(2,0,0);(0,1,1);(3,0,1);(1,10,2)", esempio.conversione2("x^2,yz,zx^3,y^10xz^2"));
        Assert.Equal("(0,0,0)", esempio.conversione2("1"));
    }

    [Fact]
    public void finito_vuole_una_potenza_pura_di_ogni_variabile()
    {
        Assert.Equal(new[] { false, false, false }, esempio.finito(new int[,] { { 2, 0 }, { 0, 3 }, { 0, 0 } }));
        // The third column, (1,1,1), is not a pure power, so z has none.
        Assert.Equal(new[] { true, true, false }, esempio.finito(new int[,] { { 2, 0, 1 }, { 0, 2, 1 }, { 0, 0, 1 } }));
        Assert.Equal(new[] { true, true, true }, esempio.finito(new int[,] { { 2, 0, 0 }, { 0, 2, 0 }, { 0, 0, 2 } }));
    }
}
