// The tests' bench: the stand-in's state is static, as Unity's is, so the tests run one at a time; the user's folders
// (PlayerPrefs, Pictures) are in a folder of the tests' own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class banco
{
    /// <summary>
    /// The process id in the folder keeps two runs at once from sharing saved state.
    /// </summary>
    public static readonly string casa = Path.Combine(Path.GetTempPath(), "ibtvi-tests-" + Environment.ProcessId);

    static banco()
    {
        // HOME points at casa so the saved list and Pictures land there. XDG_CONFIG_HOME is
        // cleared so the config falls under casa/.config, which nuova deletes.
        Environment.SetEnvironmentVariable("HOME", casa);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        Directory.CreateDirectory(Path.Combine(casa, "Pictures"));
    }

    // a first start, with nothing saved
    public static scena nuova()
    {
        if (Directory.Exists(Path.Combine(casa, ".config")))
        {
            Directory.Delete(Path.Combine(casa, ".config"), true);
        }
        return new scena();
    }

    // runs the commands, one a frame, and gives what the last one printed
    public static string fai(this scena s, params string[] comandi)
    {
        // No commands gives the empty string.
        string schermo = "";
        foreach (string comando in comandi)
        {
            schermo = s.fotogramma(comando);
        }
        return schermo;
    }

    public static string grafo(this scena s)
    {
        // The children of grafico in child order; no children gives "".
        return string.Join(" ", s.grafico.transform.Cast<Transform>().Select(scena.oggetto));
    }
}
