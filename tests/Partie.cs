using System.IO;
using UnityEngine;
using Xunit;

// The game's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene with a prefs file of the test's own, and plays typed commands.
/// </summary>
static class Partie
{
    public static Hote Nouvelle(string prefs = null)
    {
        var hote = new Hote(prefs ?? Path.GetTempFileName());
        hote.Executer("frames 2");
        return hote;
    }

    public static void Jouer(this Hote hote, params string[] commandes)
    {
        foreach (var commande in commandes) hote.Executer(commande);
    }

    public static bool Visible(this Hote hote, string nom) => hote.Trouver(nom).activeInHierarchy;
}
