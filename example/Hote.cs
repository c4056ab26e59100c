/*
 * Plays the engine's part for a text console. The constructor clears the game's writable statics,
 * points PlayerPrefs at a file, watches Application.quitting and builds the scene, so it must
 * finish before any command runs. Executer splits a line into words and dispatches on the first. A
 * command either steps PlayerLoop, feeds the input setters, sends collision or trigger messages,
 * or prints state. It returns text for the console, empty on success, and objects are found by
 * name through Trouver.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Plays the host's part: resets the game's statics, builds the scene, runs frames and takes the player's
/// input as typed commands.
/// </summary>
public class Hote
{
    public bool fini;

    /// <summary>
    /// Every static field in DATA's assembly that is neither const nor readonly is set to zero,
    /// false or null. Initializers do not run again, so a static declared as = 1 reads 0
    /// afterwards.
    /// </summary>
    public Hote(string fichierPrefs = "playerprefs.txt")
    {
        // As the engine does at each play, the game's statics start from their defaults.
        foreach (var champ in typeof(DATA).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!champ.IsLiteral && !champ.IsInitOnly) champ.SetValue(null, champ.FieldType.IsValueType ? Activator.CreateInstance(champ.FieldType) : null);
        PlayerLoop.Reset();
        // Setting the path also drops the cached values, so they are read again from this file on
        // first use.
        PlayerPrefs.path = fichierPrefs;
        Application.quitting += () => fini = true;
        Scene.Construire();
    }

    /// <summary>
    /// A clone answers to its prefab's name; the newest active one is taken, else the newest one.
    /// </summary>
    public GameObject Trouver(string nom)
    {
        // Inactive objects are included, and "Vaisseau(Clone)" matches "Vaisseau", so a template
        // and its copies share one name. The next line prefers one that is active in hierarchy;
        // null means nothing matched.
        var objets = UnityEngine.Object.FindObjectsOfType<GameObject>(true).Where(g => g.name.Replace("(Clone)", "") == nom).ToList();
        return objets.LastOrDefault(g => g.activeInHierarchy) ?? objets.LastOrDefault();
    }

    static float Nombre(string texte) => float.Parse(texte, CultureInfo.InvariantCulture);

    public string Executer(string ligne)
    {
        var mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (mots.Length == 0) return "";
        // The rest of the line is rejoined with single spaces, so names containing spaces, such as
        // "Tuto page 1", can be given to click or show.
        string argument = string.Join(' ', mots.Skip(1));
        try
        {
            switch (mots[0])
            {
                case "frames":
                    // "frames 3" runs three steps of 1/60 s each; a missing count throws
                    // IndexOutOfRangeException, which is caught below.
                    for (int i = 0; i < int.Parse(mots[1]); i++) PlayerLoop.Frame(1 / 60f);
                    return "";
                case "click":
                    // Only active buttons are searched, because Menu, MenuPause and Win each have
                    // a button named Quitter; the last active match is pressed.
                    var bouton = UnityEngine.Object.FindObjectsOfType<Button>(false).LastOrDefault(b => b.name == argument);
                    if (bouton == null) return "aucun bouton visible: " + argument + "\n";
                    bouton.Press();
                    return "";
                case "axis":
                    CrossPlatformInputManager.SetAxis(mots[1], Nombre(mots[2]));
                    return "";
                case "press":
                    CrossPlatformInputManager.SetButtonDown(mots[1]);
                    return "";
                case "release":
                    CrossPlatformInputManager.SetButtonUp(mots[1]);
                    return "";
                case "mouse":
                    // "mouse 100 200 down" moves the mouse and presses. With no fourth word the
                    // button keeps its state, and any fourth word but down releases it.
                    Input.SetMouse(new Vector3(Nombre(mots[1]), Nombre(mots[2]), 0), mots.Length > 3 ? mots[3] == "down" : (bool?)null);
                    return "";
                case "scroll":
                    Input.SetScroll(Nombre(mots[1]));
                    return "";
                case "pinch":
                    // "pinch 40" makes two touches 320 pixels apart on the same row, moving 20
                    // pixels toward each other; a negative value spreads them apart.
                    float demi = Nombre(mots[1]) / 2;
                    Input.SetTouches(new Touch { position = new Vector2(800, 540), deltaPosition = new Vector2(demi, 0) },
                                     new Touch { position = new Vector2(1120, 540), deltaPosition = new Vector2(-demi, 0) });
                    return "";
                case "hit":
                    GameObject a = Objet(mots[1]), b = Objet(mots[2]);
                    a.SendMessage("OnCollisionEnter", new Collision(b, new ContactPoint { point = b.transform.position, normal = (b.transform.position - a.transform.position).normalized }));
                    return "";
                case "enter":
                case "stay":
                case "exit":
                    // "stay" gives OnTriggerStay, and likewise for enter and exit; the first
                    // object receives the second object's Collider.
                    string message = "OnTrigger" + char.ToUpper(mots[0][0]) + mots[0].Substring(1);
                    Objet(mots[1]).SendMessage(message, Objet(mots[2]).GetComponent<Collider>());
                    return "";
                case "show":
                    return mots.Length > 1 ? Montrer(Objet(argument)) : Montrer();
                case "quit":
                    fini = true;
                    return "";
                default:
                    return "commande inconnue: " + mots[0] + "\n";
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            return "commande incomplète ou introuvable: " + ligne + "\n";
        }
    }

    GameObject Objet(string nom) => Trouver(nom) ?? throw new ArgumentException(nom);

    string Montrer()
    {
        var texte = new StringBuilder();
        var data = DATA.instance;
        texte.AppendLine("état: " + State_Machine.instance.state);
        texte.AppendLine(FormattableString.Invariant($"niveau: {data.numerolvl + 1}  carburant: {data.fuelRestant:F1}  score: {data.scoreEnCours:F0}  lancé: {data.isLaunch}  impact: {data.impact}"));
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>(false))
            texte.AppendLine("  " + t.transform.parent.name + "/" + t.name + ": " + t.text);
        foreach (var b in UnityEngine.Object.FindObjectsOfType<Button>(false))
            texte.AppendLine("  [" + b.name + "]" + (b.interactable ? "" : b.colors.disabledColor.g == 1 ? " (choisi)" : " (verrouillé)"));
        return texte.ToString();
    }

    string Montrer(GameObject objet)
    {
        var texte = new StringBuilder();
        texte.AppendLine($"{objet.name}: actif {objet.activeInHierarchy}, position {objet.transform.position}, angles {objet.transform.eulerAngles}");
        foreach (var composant in objet.transform.GetComponentsInChildren<Component>().Where(c => c.gameObject == objet))
        {
            // The specific types come before Behaviour so that each keeps its own detail.
            // Components that match no arm, such as Collider, yield null and are not printed.
            string valeur = composant switch
            {
                Rigidbody r => "vitesse " + r.velocity,
                ParticleSystem p => FormattableString.Invariant($"émission {p.enableEmission}, taille {p.startSize:F2}"),
                Light l => FormattableString.Invariant($"intensité {l.intensity:F2}"),
                Scrollbar s => FormattableString.Invariant($"taille {s.size:F2}"),
                Button b => "interactable " + b.interactable,
                Text t => "texte " + t.text,
                Behaviour c => "activé " + c.enabled,
                _ => null,
            };
            if (valeur != null) texte.AppendLine("  " + composant.GetType().Name + ": " + valeur);
        }
        return texte.ToString();
    }
}
