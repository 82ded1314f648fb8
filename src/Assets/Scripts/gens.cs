/// <summary>
/// Holds an integer and a two-dimensional integer array, with no behaviour of its own.
/// </summary>
public class gens
{
    public int numero;
    public int[,] generators;
}
