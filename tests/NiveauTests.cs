/*
 * Plays one level end to end through the test host: the tutorial, tilting the launch ramp and
 * charging fuel, the jump, flight with thrust and turning, the camera, crashes, landing, and the
 * win score with its stars. Tests read DATA's fuel, score and impact fields, on-screen texts,
 * particle flame settings and the ship's rigidbody, pinning down the numbers the game shows. Some
 * write saved values through Partie.Prefs and read the file back.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NiveauTests
{
    static string Texte(Hote hote, string nom) => hote.Trouver(nom).GetComponent<Text>().text;
    static Rigidbody Corps(GameObject objet) => objet.GetComponent<Rigidbody>();
    static ParticleSystem Flamme(string nom) => Partie.Vaisseau.transform.FindChild(nom).GetComponent<ParticleSystem>();

    [Fact]
    public void LeTutorielFigeLeTempsTourneSesPagesEtSeFerme()
    {
        var hote = Partie.Nouvelle();
        hote.Jouer("click Jouer", "frames 3", "click Valider", "frames 3");
        Assert.True(hote.Visible("Tuto page 1"));
        Assert.Equal(0, Time.timeScale);
        hote.Jouer("click Suivant", "frames 1");
        Assert.True(hote.Visible("Tuto page 2"));
        Assert.False(hote.Visible("Tuto page 1"));
        hote.Jouer("click Suivant", "frames 1");
        Assert.True(hote.Visible("Tuto page 3"));
        hote.Jouer("click Fermer", "frames 1");
        Assert.False(hote.Visible("Tuto"));
        Assert.Equal(1, Time.timeScale);

        // The tutorial shows only on level 1: level 2 opens with none and with normal time.
        hote = Partie.AuNiveau(2, Partie.Prefs("lvlMaxAtteint=1"));
        Assert.False(hote.Visible("Tuto"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LaRampeSInclineLeCarburantChargeEtLeSautLance()
    {
        var hote = Partie.AuNiveau();
        var rampe = hote.Trouver("PlateformeMobile").transform;
        hote.Jouer("axis Horizontal -1", "frames 30");
        // Euler angles read back from 0 to 360, so 305 is a tilt of -55 and 315 one of -45;
        // precision 0 rounds to whole degrees.
        Assert.Equal(305, rampe.localEulerAngles.x, 0);
        hote.Jouer("axis Horizontal 1", "frames 30");
        Assert.Equal(315, rampe.localEulerAngles.x, 0);
        hote.Jouer("frames 400");
        // Held for 400 more frames, the ramp stops just short of level, between 357 and 359.
        Assert.InRange(rampe.localEulerAngles.x, 357, 359);

        hote.Jouer("axis Horizontal 0", "axis Vertical 1", "frames 60");
        // Sixty frames of charging take fuel from 200 to 150 and grow the big flame to size 2.
        Assert.Equal(150, DATA.instance.fuelRestant, 1);
        var flamme = hote.Trouver("GrosseFlamme").GetComponent<ParticleSystem>();
        Assert.True(flamme.enableEmission);
        Assert.Equal(2, flamme.startSize, 1);
        hote.Jouer("axis Vertical 0", "press Jump", "frames 1", "release Jump");
        Assert.True(DATA.instance.isLaunch);
        // The expected speed is 50 * 200 * 0.02 / 20 = 10, sent along the ship's forward
        // direction.
        Assert.Equal(50 * 200 * 0.02f / 20, Corps(Partie.Vaisseau).velocity.magnitude, 1);
        Assert.Equal(Partie.Vaisseau.transform.forward.y, Corps(Partie.Vaisseau).velocity.normalized.y, 2);
    }

    [Fact]
    public void EnVolLeVaisseauSuitSaRouteBruleSonCarburantEtCompteLeScore()
    {
        var hote = Partie.AuNiveau();
        Assert.Equal("Wait For Launch", Texte(hote, "ScoreVol"));
        hote.Lancer(60);
        // The bar size 0.75 matches the 150 of 200 fuel that the text shows.
        Assert.Equal(0.75f, hote.Trouver("Carburant").GetComponent<Scrollbar>().size, 2);
        Assert.Equal("150", Texte(hote, "TexteCarburant"));

        Corps(Partie.Vaisseau).velocity = new Vector3(0, 0, 10);
        hote.Jouer("frames 60");
        Assert.Equal(1, Partie.Vaisseau.transform.forward.z, 2);
        Assert.InRange(DATA.instance.scoreEnCours, 98, 102);

        hote.Jouer("axis Vertical 1", "frames 30");
        Assert.Equal(100, DATA.instance.fuelRestant, 0);
        Assert.Equal(5, Flamme("GFlamme").startSize);
        hote.Jouer("axis Vertical 0", "axis Horizontal 1", "frames 30");
        // Thrust burned 50 fuel in 30 frames and turning burns 25, so turning costs half as much.
        Assert.Equal(75, DATA.instance.fuelRestant, 0);
        Assert.True(Flamme("LFlamme1").enableEmission);

        DATA.instance.fuelRestant = 0;
        hote.Jouer("axis Horizontal 0", "axis Vertical 1", "frames 30");
        // With no fuel, thrust keeps it at 0 and the flame drops back to size 1.
        Assert.Equal(0, DATA.instance.fuelRestant);
        Assert.Equal(1, Flamme("GFlamme").startSize);
    }

    [Fact]
    public void LaCameraSeDeplaceZoomeSuitLeVaisseauEtChangePourLArrivee()
    {
        var hote = Partie.AuNiveau();
        var camera = hote.Trouver("CameraPrincipale").transform;
        hote.Jouer("mouse 960 540 down", "frames 1", "mouse 1440 810", "frames 10");
        Partie.Proche(new Vector3(60, 10, 10), camera.position);
        hote.Jouer("frames 600", "mouse 1440 810 up");
        Partie.Proche(new Vector3(60, 120, 200), camera.position);
        hote.Jouer("scroll 0.1", "frames 30");
        Assert.InRange(camera.position.x, 20, 59);
        hote.Jouer("scroll -10", "frames 600");
        // Zooming out stops the camera near x = 120, and a pinch of -300 then moves it to between
        // 112 and 114.
        Assert.InRange(camera.position.x, 119, 120);
        hote.Jouer("pinch -300", "frames 1");
        Assert.InRange(camera.position.x, 112, 114);

        hote.Lancer();
        hote.Jouer("frames 60");
        Assert.InRange(camera.position.z - Partie.Vaisseau.transform.position.z, -0.5f, 0.5f);
        hote.Jouer("enter ZoneFin Vaisseau", "frames 1");
        Assert.True(hote.Visible("CameraFinish"));
        Assert.False(hote.Visible("CameraPrincipale"));
        hote.Jouer("exit ZoneFin Vaisseau", "frames 1");
        Assert.False(hote.Visible("CameraFinish"));
        hote.Jouer("hit Planete Vaisseau", "frames 3");
        Assert.Equal(Partie.Vaisseau.transform.position.y, camera.position.y, 2);
    }

    [Fact]
    public void UnChocSurUnObstacleFaitExploserLeVaisseauOuLAsteroide()
    {
        var hote = Partie.AuNiveau();
        hote.Lancer();
        hote.Jouer("frames 60");
        var vaisseau = Partie.Vaisseau;
        hote.Jouer("hit Planete Vaisseau", "frames 2");
        Assert.True(vaisseau == null);
        Assert.True(hote.Trouver("ExplosionVaisseau").activeInHierarchy);
        Assert.False(DATA.instance.isLaunch);
        Assert.True(Partie.Vaisseau != null);
        // The crash sets up a new ship at rest, with fuel and score reset.
        Assert.Equal(0, Corps(Partie.Vaisseau).velocity.magnitude);
        Assert.Equal(200, DATA.instance.fuelRestant);
        Assert.Equal(0, DATA.instance.scoreEnCours);

        var asteroide = hote.Trouver("Asteroide");
        hote.Jouer("hit Planete Asteroide", "frames 1");
        Assert.True(asteroide == null);
        // The explosion size equals the asteroid's scale magnitude; the destroyed asteroid can
        // still be read because the stub only flags it.
        Assert.Equal(asteroide.transform.localScale.magnitude, hote.Trouver("ExplosionObjets").GetComponent<ParticleSystem>().startSize);
    }

    [Fact]
    public void LAtterrissageFigeLeVaisseauMesureLEcartEtOuvreLaVictoire()
    {
        var hote = Partie.AuNiveau();
        hote.Lancer();
        hote.Jouer("frames 170", "hit Arrivee Vaisseau");
        var point = Partie.Vaisseau.transform.position;
        hote.Jouer("frames 110");
        Assert.True(DATA.instance.impact);
        Partie.Proche(point, Partie.Vaisseau.transform.position);
        Assert.True(hote.Visible("ExplosionFin"));
        // distanceImpact is the distance from Cible to where the ship was frozen, to 3 decimals.
        Assert.Equal((hote.Trouver("Cible").transform.position - point).magnitude, DATA.instance.distanceImpact, 3);
        Assert.Equal(STATE.JEU, State_Machine.instance.state);
        hote.Jouer("frames 10");
        // The win screen waits: the state is still JEU 110 frames after landing and WIN 10 frames
        // later.
        Assert.Equal(STATE.WIN, State_Machine.instance.state);
    }

    [Fact]
    public void LeScoreDeVictoireAdditionneSesPartsEtGardeLeMeilleur()
    {
        string prefs = Partie.Prefs();
        var hote = Partie.AuNiveau(1, prefs);
        hote.Gagner();
        float vol = float.Parse(Texte(hote, "ScoreVolFinal")), cible = float.Parse(Texte(hote, "ScoreCible"));
        Assert.InRange(vol, 280, 285);
        Assert.Equal("1500", Texte(hote, "ScoreCarburant"));
        // The target part is 10000 over the impact distance, cut to an integer; a distance of 8
        // gives 1250.
        Assert.Equal((int)(10000 / DATA.instance.distanceImpact), cible);
        string final = Texte(hote, "ScoreFinal");
        // The final text is the sum of the three parts, so a flight of 282 and a target of 1250
        // give 3032.
        Assert.Equal((vol + 1500 + cible).ToString(), final);
        Assert.Equal(1, DATA.instance.lvlMaxAtteint);

        hote = Partie.Nouvelle(prefs);
        hote.Jouer("click Jouer", "frames 3");
        Assert.Equal(final, Texte(hote, "BestScoreLvl_1"));
        // The new game reads the same prefs file, showing the best score kept and Lvl2 opened by
        // lvlMaxAtteint 1.
        Assert.True(hote.Trouver("Lvl2").GetComponent<Button>().interactable);
    }

    [Fact]
    public void UnScoreQuiNeBatPasLeRecordLeLaisse()
    {
        string prefs = Partie.Prefs("BestScoreLvl_1=99999");
        var hote = Partie.AuNiveau(1, prefs);
        hote.Gagner();
        Assert.Contains("BestScoreLvl_1=99999", File.ReadAllLines(prefs));
    }

    [Fact]
    public void LesEtoilesSuiventLeSeuilDuNiveau()
    {
        var hote = Partie.AuNiveau();
        hote.Gagner();
        Assert.True(hote.Visible("Etoile 2"));
        Assert.False(hote.Visible("Etoile 3"));
    }

    [Fact]
    public void LesBandesDEtoilesAuxBords()
    {
        // Thresholds 5000, 5500, 6000, 6500 and 7000: T gives 3, T/2 gives 2, just under T/2 gives 1, 0 none.
        var hote = Partie.Nouvelle(Partie.Prefs("BestScoreLvl_1=5000\nBestScoreLvl_2=2750\nBestScoreLvl_3=2999\nBestScoreLvl_4=0\nBestScoreLvl_5=6999"));
        hote.Jouer("click Jouer", "frames 3");
        // Counts Text objects under the level's star holder by activeSelf, so a star switched on
        // under a hidden parent still counts; the holder's own Text, if any, is included.
        int Etoiles(int niveau) => hote.Trouver("EtoileLvl_" + niveau).transform.GetComponentsInChildren<Text>().Count(e => e.gameObject.activeSelf);
        // Level 5's 6999, one short of its 7000, gives 2, so three stars need the full threshold.
        Assert.Equal(new[] { 3, 2, 1, 0, 2 }, Enumerable.Range(1, 5).Select(Etoiles));
    }
}
