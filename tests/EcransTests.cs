/*
 * Walks the game's screens through the test host: the menu, level selection, credits, pause,
 * restart and the win screen. Each test starts a fresh game, clicks buttons by object name and
 * advances frames with Jouer, then checks State_Machine's state, which screen objects are visible,
 * DATA's level, fuel and launch fields, and the time scale. Partie.Prefs strings seed saved values
 * such as lvlMaxAtteint before the game starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EcransTests
{
    static Button Bouton(Hote hote, string nom) => hote.Trouver(nom).GetComponent<Button>();

    [Fact]
    public void LeJeuDemarreSurLeMenuSeul()
    {
        var hote = Partie.Nouvelle();
        Assert.Equal(STATE.MENU, State_Machine.instance.state);
        // Six screen objects, and only the first is switched on at start.
        Assert.Equal(new[] { true, false, false, false, false, false }, State_Machine.instance.stateGameObjectList.Select(e => e.activeSelf));
        Assert.False(hote.Visible("SceneFusee"));
    }

    [Fact]
    public void LeMenuOuvreLaSelectionEtLesCreditsEtQuitte()
    {
        var hote = Partie.Nouvelle();
        hote.Jouer("click Jouer", "frames 2");
        Assert.Equal(STATE.SELECTION_LVL, State_Machine.instance.state);
        Assert.True(hote.Visible("SelectionLvl"));
        hote.Jouer("click Retour", "frames 2", "click Credit", "frames 2");
        Assert.True(hote.Visible("Credit"));
        hote.Jouer("click Retour", "frames 2");
        Assert.Equal(STATE.MENU, State_Machine.instance.state);
        hote.Jouer("click Quitter");
        Assert.True(hote.fini);
    }

    [Fact]
    public void LaSelectionChoisitUnNiveauAtteintEtLeCharge()
    {
        var hote = Partie.Nouvelle(Partie.Prefs("lvlMaxAtteint=1"));
        hote.Jouer("click Jouer", "frames 3");
        // The chosen level's button is shown as not clickable, with green as its disabled colour:
        // Lvl1 here until Lvl2 is clicked. numerolvl counts from 0, so Lvl2 gives 1; with
        // lvlMaxAtteint at 1, Lvl3, index 2, stays locked.
        Assert.False(Bouton(hote, "Lvl1").interactable);
        Assert.Equal(Color.green, Bouton(hote, "Lvl1").colors.disabledColor);
        hote.Jouer("click Lvl2", "frames 1");
        Assert.Equal(1, DATA.instance.numerolvl);
        Assert.True(Bouton(hote, "Lvl1").interactable);
        Assert.False(Bouton(hote, "Lvl2").interactable);
        Assert.False(Bouton(hote, "Lvl3").interactable);
        hote.Jouer("click Valider", "frames 2");
        Assert.Equal(STATE.JEU, State_Machine.instance.state);
        // The loaded level is a clone of the chosen one, hence the "(Clone)" suffix from
        // Instantiate.
        Assert.Equal("Niveau 2(Clone)", State_Jeu.leNiveau.name);
        Assert.False(hote.Visible("CameraCanvas"));
    }

    [Fact]
    public void UnClicSurUnNiveauVerrouilleNeChangeRien()
    {
        var hote = Partie.Nouvelle();
        hote.Jouer("click Jouer", "frames 3", "click Lvl3", "frames 1", "click Valider", "frames 2");
        // A click on a locked level leaves numerolvl at 0, so Valider loads level 1.
        Assert.Equal(0, DATA.instance.numerolvl);
        Assert.Equal("Niveau 1(Clone)", State_Jeu.leNiveau.name);
    }

    [Fact]
    public void ApresLeDernierNiveauContinuerOuQuitterRameneALaSelection()
    {
        var hote = Partie.AuNiveau(5, Partie.Prefs("lvlMaxAtteint=4"));
        hote.Gagner();
        hote.Jouer("click Continuer", "frames 3");
        Assert.Equal(STATE.SELECTION_LVL, State_Machine.instance.state);
        // Continuing from the last level, index 4, returns to selection with that level still
        // chosen, as there is none after it.
        Assert.Equal(4, DATA.instance.numerolvl);
        Assert.False(Bouton(hote, "Lvl5").interactable);
        Assert.True(hote.Visible("CameraCanvas"));

        hote.Jouer("click Valider", "frames 3");
        hote.Gagner();
        hote.Jouer("click Quitter", "frames 2", "click Jouer", "frames 3");
        Assert.Equal(4, DATA.instance.numerolvl);
        Assert.False(Bouton(hote, "Lvl5").interactable);
    }

    [Fact]
    public void LaPauseFigeLeTempsEtSesBoutonsReprennentRecommencentOuQuittent()
    {
        var hote = Partie.AuNiveau();
        hote.Jouer("click Pause", "axis Vertical 1", "frames 30");
        Assert.True(hote.Visible("MenuPause"));
        // Fuel left untouched under held thrust shows that no game time passes while paused.
        Assert.Equal(200, DATA.instance.fuelRestant);
        hote.Jouer("click Continuer", "frames 30");
        Assert.False(hote.Visible("MenuPause"));
        Assert.True(DATA.instance.fuelRestant < 200);

        hote.Jouer("axis Vertical 0", "press Jump", "frames 1", "release Jump", "frames 10");
        var ancien = Partie.Vaisseau;
        var niveau = State_Jeu.leNiveau;
        hote.Jouer("click Pause", "click Recommencer", "frames 2");
        // Restart replaces the ship and resets launch, fuel and time scale, but keeps the same
        // level object.
        Assert.True(ancien == null);
        Assert.False(DATA.instance.isLaunch);
        Assert.Equal(200, DATA.instance.fuelRestant);
        Assert.Equal(1, Time.timeScale);
        Assert.True(niveau != null);

        hote.Jouer("click Pause", "click Quitter", "frames 2");
        Assert.Equal(STATE.MENU, State_Machine.instance.state);
        // Quitting from pause destroys the level and the ship, and a new game can still load a
        // level afterwards.
        Assert.True(niveau == null);
        Assert.True(Partie.Vaisseau == null);
        hote.Jouer("click Jouer", "frames 3", "click Valider", "frames 2");
        Assert.True(State_Jeu.leNiveau != null);
    }

    [Fact]
    public void LEcranDeVictoireRecommenceContinueOuQuitte()
    {
        var hote = Partie.AuNiveau();
        hote.Gagner();
        Assert.Equal(STATE.WIN, State_Machine.instance.state);
        var niveau = State_Jeu.leNiveau;
        hote.Jouer("click Recommencer", "frames 3");
        Assert.Equal(STATE.JEU, State_Machine.instance.state);
        Assert.True(niveau == null);
        Assert.Equal("Niveau 1(Clone)", State_Jeu.leNiveau.name);
        Assert.Equal(0, DATA.instance.scoreEnCours);
        Assert.False(DATA.instance.isLaunch);

        hote.Gagner();
        hote.Jouer("click Continuer", "frames 3");
        Assert.Equal("Niveau 2(Clone)", State_Jeu.leNiveau.name);

        hote.Gagner();
        hote.Jouer("click Quitter", "frames 2");
        Assert.Equal(STATE.MENU, State_Machine.instance.state);
        hote.Jouer("click Jouer", "frames 3");
        // Winning level 2 and quitting leaves numerolvl at 2, the index of Lvl3.
        Assert.Equal(2, DATA.instance.numerolvl);
        Assert.False(hote.Trouver("Lvl3").GetComponent<Button>().interactable);
    }
}
