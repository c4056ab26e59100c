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
    public static string Prefs(string contenu = "")
    {
        string chemin = Path.GetTempFileName();
        File.WriteAllText(chemin, contenu);
        return chemin;
    }

    public static Hote Nouvelle(string prefs = null)
    {
        var hote = new Hote(prefs ?? Prefs());
        hote.Executer("frames 2");
        return hote;
    }

    // Picks the level, validates it and closes the tutorial.
    public static Hote AuNiveau(int niveau = 1, string prefs = null)
    {
        var hote = Nouvelle(prefs);
        hote.Jouer("click Jouer", "frames 3", "click Lvl" + niveau, "frames 1", "click Valider", "frames 3", "click Fermer", "frames 2");
        return hote;
    }

    public static void Jouer(this Hote hote, params string[] commandes)
    {
        foreach (var commande in commandes) hote.Executer(commande);
    }

    public static void Lancer(this Hote hote, int framesDeCharge = 120) =>
        hote.Jouer("axis Vertical 1", "frames " + framesDeCharge, "axis Vertical 0", "press Jump", "frames 1", "release Jump");

    // Launches with 100 fuel burnt, lands three seconds later near the target, and waits for the win screen.
    public static void Gagner(this Hote hote) => hote.Jouer("axis Vertical 1", "frames 120", "axis Vertical 0",
        "press Jump", "frames 1", "release Jump", "frames 170", "hit Arrivee Vaisseau", "frames 130");

    public static void Proche(Vector3 attendu, Vector3 valeur) => Assert.InRange((attendu - valeur).magnitude, 0, 0.01f);
    public static bool Visible(this Hote hote, string nom) => hote.Trouver(nom).activeInHierarchy;
    public static GameObject Vaisseau => GenerationVaisseau.instance.vaisseauGenerate;
}
