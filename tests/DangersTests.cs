/*
 * Plays the game's hazards and scenery through the test host: asteroid launchers, the gravity
 * field, the black hole, the orbiting moon, the drifting cube, spinning planets with blinking
 * lights and the menu's self-flying rocket. Each test builds a fresh game with Partie.AuNiveau or
 * Partie.Nouvelle, drives it with Jouer command strings such as frames, hit, enter, stay and
 * click, then reads velocities, poses and flags off the objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DangersTests
{
    static Rigidbody Corps(GameObject objet) => objet.GetComponent<Rigidbody>();
    /// <summary>
    /// Counts only objects active in the hierarchy with exactly that name, so clones are found
    /// under the "(Clone)" suffix that the stub's Instantiate appends.
    /// </summary>
    static int Nombre(string nom) => Object.FindObjectsOfType<GameObject>(false).Count(g => g.name == nom);

    [Fact]
    public void ChaqueLanceurGardeUnAsteroideLanceVersLeHautEtTournant()
    {
        var hote = Partie.AuNiveau();
        Assert.True(State_Jeu.leNiveau.transform.FindChild("Asteroides").FindChild("HelperDirection") == null);
        hote.Jouer("frames 30");
        var asteroide = hote.Trouver("Asteroide");
        Assert.Equal(1, Nombre("Asteroide(Clone)"));
        Assert.Equal(new Vector3(0, 3, 0), Corps(asteroide).velocity);
        Assert.NotEqual(Vector3.zero, Corps(asteroide).angularVelocity);
        // Being parented to the level matters at the end of the test: the stub's destroy flags and
        // removes the whole subtree of a destroyed object, so a child clone goes with it.
        Assert.True(asteroide.transform.parent.gameObject == State_Jeu.leNiveau);

        // Two frames follow the hit because the stub runs queued destroys only at the end of a
        // frame, after Update and due Invokes.
        hote.Jouer("hit Planete Asteroide", "frames 2");
        // Compared with == rather than Assert.Null, because only the engine's operator counts a
        // destroyed object as null, while the local reference itself stays set.
        Assert.True(asteroide == null);
        Assert.Equal(1, Nombre("Asteroide(Clone)"));
        hote.Jouer("click Pause", "click Quitter", "frames 2");
        // Zero once quitting has destroyed the level that parents the clone.
        Assert.Equal(0, Nombre("Asteroide(Clone)"));
    }

    [Fact]
    public void LaGraviteAttireVersLeCentreSeulementDansLeChamp()
    {
        var hote = Partie.AuNiveau();
        var champ = hote.Trouver("ChampGravite").transform;
        var vaisseau = Partie.Vaisseau;
        vaisseau.transform.position = champ.position + new Vector3(0, 0, -10);
        hote.Jouer("stay ChampGravite Vaisseau");
        Assert.True(Corps(vaisseau).velocity.z > 0);
        Assert.Equal(0, Corps(vaisseau).velocity.y, 4);

        Corps(vaisseau).velocity = Vector3.zero;
        vaisseau.transform.position = champ.position + new Vector3(0, 0, -25);
        // At 25 units the same message leaves the ship at rest, so the pull reaches somewhere
        // between 10 and 25 units from the centre.
        hote.Jouer("stay ChampGravite Vaisseau");
        Assert.Equal(Vector3.zero, Corps(vaisseau).velocity);
    }

    [Fact]
    public void LeTrouNoirEnvoieALaSortieEnGardantLaVitesse()
    {
        var hote = Partie.AuNiveau();
        hote.Lancer();
        var vitesse = Corps(Partie.Vaisseau).velocity;
        var portail = hote.Trouver("TrouNoirEntree").transform.eulerAngles;
        hote.Jouer("enter TrouNoir Vaisseau");
        Partie.Proche(hote.Trouver("Spawn").transform.position, Partie.Vaisseau.transform.position);
        Assert.Equal(vitesse, Corps(Partie.Vaisseau).velocity);
        hote.Jouer("frames 10");
        Assert.NotEqual(portail, hote.Trouver("TrouNoirEntree").transform.eulerAngles);
    }

    [Fact]
    public void LaLuneTourneAutourDeSaPlaneteEtSArreteApresUnContact()
    {
        var hote = Partie.AuNiveau();
        var lune = hote.Trouver("Lune").transform;
        var planete = hote.Trouver("Planete").transform.position;
        var depart = lune.position;
        hote.Jouer("frames 30");
        Assert.NotEqual(depart, lune.position);
        Assert.Equal(30, (lune.position - planete).magnitude, 2);
        hote.Jouer("enter Lune Vaisseau", "frames 29");
        // Still enabled 29 frames after the contact and off two frames later, so the stop comes
        // after a delay that ends in that window.
        Assert.True(lune.GetComponent<Lune>().enabled);
        hote.Jouer("frames 2");
        var arret = lune.position;
        hote.Jouer("frames 30");
        Assert.False(lune.GetComponent<Lune>().enabled);
        Assert.Equal(arret, lune.position);
    }

    [Fact]
    public void LeCubeEstPousseUneFoisEtDerive()
    {
        var hote = Partie.AuNiveau();
        var cube = hote.Trouver("Cube");
        var position = cube.transform.position;
        hote.Jouer("frames 60");
        Assert.Equal(new Vector3(0, 0, 2), Corps(cube).velocity);
        // xUnit's precision argument rounds both sides to that many decimals, so 1 accepts a z
        // drift of about 1.95 to 2.05.
        Assert.Equal(2, cube.transform.position.z - position.z, 1);
    }

    [Fact]
    public void LesPlanetesEtLesNuagesTournentEtLesLumieresClignotent()
    {
        var hote = Partie.AuNiveau();
        var planete = hote.Trouver("Planete").transform.rotation;
        var nuages = hote.Trouver("Nuages").transform.eulerAngles.y;
        var lumiere = hote.Trouver("Lumiere1").GetComponent<Light>();
        hote.Jouer("frames 30");
        Assert.NotEqual(planete, hote.Trouver("Planete").transform.rotation);
        Assert.Equal(nuages + 1, hote.Trouver("Nuages").transform.eulerAngles.y, 1);
        // One sample per frame for 150 frames must cover a full blink, a peak near 1 and a trough
        // near 0 within 0.02.
        var valeurs = Enumerable.Range(0, 150).Select(_ => { hote.Jouer("frames 1"); return lumiere.intensity; }).ToList();
        Assert.InRange(valeurs.Max(), 0.98f, 1.02f);
        Assert.InRange(valeurs.Min(), -0.02f, 0.02f);
        // Lumiere3 is read on the same frame and must match, so the lights blink in step.
        Assert.Equal(lumiere.intensity, hote.Trouver("Lumiere3").GetComponent<Light>().intensity);
    }

    [Fact]
    public void LaFuseeDuMenuVoleTourneEtEstRemplacee()
    {
        var hote = Partie.Nouvelle();
        var fusee = hote.Trouver("FuseeAuto");
        Assert.Equal(hote.Trouver("SpawnZone").transform.position.x, fusee.transform.position.x);
        hote.Jouer("frames 150");
        Assert.Equal(30, Corps(fusee).velocity.magnitude, 1);
        hote.Jouer("frames 30");
        Assert.Equal(30, Corps(fusee).velocity.magnitude, 1);
        Assert.Equal(1, fusee.transform.forward.z, 3);
        hote.Jouer("axis Horizontal 1", "frames 30");
        Assert.True(fusee.transform.forward.z < 0.999f);
        Assert.True(fusee.transform.FindChild("LFlamme1").GetComponent<ParticleSystem>().enableEmission);

        hote.Jouer("hit PlaneteMenu FuseeAuto", "frames 2");
        Assert.True(fusee == null);
        Assert.Equal(1, Nombre("FuseeAuto(Clone)"));
        Assert.False(hote.Visible("SceneFusee"));
        hote.Jouer("click Jouer", "frames 3", "click Valider", "frames 2");
        Assert.True(hote.Visible("SceneFusee"));
    }
}
