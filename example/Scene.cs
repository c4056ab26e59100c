/*
 * Creates the game's objects in code: a GameManager holding the shared scripts, the menu camera,
 * six state objects, the launch scene, and an inactive holder of templates and five levels. The
 * small helpers each create a child at a local position and attach one component, adding a click
 * listener or text where needed. Construire then fills the scripts' public fields with these
 * objects. Hote calls it after resetting the statics, and it sets DATA's templates and level list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the editor would hold, every script wired as its fields imply.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The object is parented with worldPositionStays false before its local position is set, so x,
    /// y and z are offsets from the parent. With a null parent the object stays at the root and
    /// these are world coordinates.
    /// </summary>
    static GameObject Objet(string nom, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        var objet = new GameObject(nom);
        if (parent != null) objet.transform.SetParent(parent.transform, false);
        objet.transform.localPosition = new Vector3(x, y, z);
        return objet;
    }

    /// <summary>
    /// The listener is the state script's own method, so Hote's click command on this button calls
    /// that method directly.
    /// </summary>
    static Button Bouton(GameObject parent, string nom, Action methode)
    {
        var bouton = Objet(nom, parent).AddComponent<Button>();
        bouton.onClick.AddListener(methode);
        return bouton;
    }

    static Text Texte(GameObject parent, string nom, string texte = "")
    {
        var t = Objet(nom, parent).AddComponent<Text>();
        t.text = texte;
        return t;
    }

    /// <summary>
    /// A plain Collider is added ahead of the Rigidbody, so Hote's trigger commands have a Collider
    /// to pass for this object. Only the mass differs from the defaults.
    /// </summary>
    static Rigidbody Corps(GameObject objet, float masse)
    {
        objet.AddComponent<Collider>();
        var corps = objet.AddComponent<Rigidbody>();
        corps.mass = masse;
        return corps;
    }

    static ParticleSystem Particules(string nom, GameObject parent, float x = 0, float y = 0, float z = 0) =>
        Objet(nom, parent, x, y, z).AddComponent<ParticleSystem>();

    /// <summary>
    /// Creates three text children, Etoile 1 to Etoile 3, each showing an asterisk.
    /// </summary>
    static GameObject Etoiles(string nom, GameObject parent)
    {
        var etoiles = Objet(nom, parent);
        for (int i = 1; i <= 3; i++) Texte(etoiles, "Etoile " + i, "*");
        return etoiles;
    }

    /// <summary>
    /// Adds one main flame one unit behind the rocket and two side flames 0.5 units to either side.
    /// The rocket itself is returned so the call can wrap Objet.
    /// </summary>
    static GameObject Flammes(GameObject fusee)
    {
        Particules("GFlamme", fusee, 0, 0, -1);
        Particules("LFlamme1", fusee, 0.5f, 0, 0);
        Particules("LFlamme2", fusee, -0.5f, 0, 0);
        return fusee;
    }

    public static void Construire()
    {
        // The scripts shared across states all sit on this one object; the steps below fill their
        // fields.
        var gameManager = new GameObject("GameManager");
        var data = gameManager.AddComponent<DATA>();
        var machine = gameManager.AddComponent<State_Machine>();
        var calculScore = gameManager.AddComponent<CalculScore>();
        var etoiles = gameManager.AddComponent<GestionEtoileWin>();
        var activeScene = gameManager.AddComponent<ActiveSceneFusee>();

        // The menu camera, with the automatic rocket flying in front of it.
        var cameraCanvas = Objet("CameraCanvas", null, 50, 0, -100);
        cameraCanvas.AddComponent<Camera>();
        var fondMenu = Objet("FondMenu", cameraCanvas);
        var spawn = fondMenu.AddComponent<FuseAutomatiqueSpawn>();
        // The camera is at x 50, so this zone lands at world (0, 0, -100) and the menu planet at
        // (0, 0, 20).
        spawn.SpawnZone = Objet("SpawnZone", fondMenu, -50, 0, 0);
        spawn.parentfusee = fondMenu;
        Objet("PlaneteMenu", fondMenu, -50, 0, 120).AddComponent<DestructionObject>();

        // The state objects, in STATE order.
        var menu = Objet("Menu", null);
        var etatMenu = menu.AddComponent<State_Menu>();
        Bouton(menu, "Jouer", etatMenu.Jouer);
        Bouton(menu, "Credit", etatMenu.Credit);
        Bouton(menu, "Quitter", etatMenu.Quitter);

        var selection = Objet("SelectionLvl", null);
        var etatSelection = selection.AddComponent<State_Selection_Lvl>();
        // The five level buttons are listed in level order, so index i is level i+1, the same
        // indexing as DATA.LVLS below.
        etatSelection.lvlButtons = new[]
        {
            Bouton(selection, "Lvl1", etatSelection.Lvl1), Bouton(selection, "Lvl2", etatSelection.Lvl2),
            Bouton(selection, "Lvl3", etatSelection.Lvl3), Bouton(selection, "Lvl4", etatSelection.Lvl4),
            Bouton(selection, "Lvl5", etatSelection.Lvl5),
        };
        etatSelection.valider = Bouton(selection, "Valider", etatSelection.Validation);
        Bouton(selection, "Retour", etatSelection.Retour);
        calculScore.textBestScoreLvl_1 = Texte(selection, "BestScoreLvl_1");
        calculScore.textBestScoreLvl_2 = Texte(selection, "BestScoreLvl_2");
        calculScore.textBestScoreLvl_3 = Texte(selection, "BestScoreLvl_3");
        calculScore.textBestScoreLvl_4 = Texte(selection, "BestScoreLvl_4");
        calculScore.textBestScoreLvl_5 = Texte(selection, "BestScoreLvl_5");
        etoiles.EtoileLvl_1 = Etoiles("EtoileLvl_1", selection);
        etoiles.EtoileLvl_2 = Etoiles("EtoileLvl_2", selection);
        etoiles.EtoileLvl_3 = Etoiles("EtoileLvl_3", selection);
        etoiles.EtoileLvl_4 = Etoiles("EtoileLvl_4", selection);
        etoiles.EtoileLvl_5 = Etoiles("EtoileLvl_5", selection);

        var jeu = Objet("Jeu", null);
        var etatJeu = jeu.AddComponent<State_Jeu>();
        var tuto = jeu.AddComponent<GestionTuto>();
        etatJeu.cameraCanvas = cameraCanvas;
        Bouton(jeu, "Pause", etatJeu.Pause);
        // The pause menu is a child of Jeu, so it is inactive in hierarchy whenever Jeu is.
        etatJeu.menuPause = Objet("MenuPause", jeu);
        Bouton(etatJeu.menuPause, "Continuer", etatJeu.Continuer);
        Bouton(etatJeu.menuPause, "Recommencer", etatJeu.Recommencer);
        Bouton(etatJeu.menuPause, "Quitter", etatJeu.Quitter);
        var carburant = Objet("Carburant", jeu);
        carburant.AddComponent<Scrollbar>();
        var jauge = carburant.AddComponent<GestionScrollbar>();
        jauge.textFuel = Texte(jeu, "TexteCarburant");
        calculScore.textFreeflight = Texte(jeu, "ScoreVol");
        tuto.Tuto = Objet("Tuto", jeu);
        Texte(tuto.Tuto, "Tuto page 1", "Axe Horizontal: incliner la rampe. Axe Vertical: charger le carburant.");
        Texte(tuto.Tuto, "Tuto page 2", "Jump: lancer le vaisseau. En vol, Vertical pousse et Horizontal tourne.");
        Texte(tuto.Tuto, "Tuto page 3", "Posez-vous au plus près de la cible, avec le plus de carburant possible.");
        Bouton(tuto.Tuto, "Suivant", tuto.PageSuivante);
        Bouton(tuto.Tuto, "Fermer", tuto.FermerTuto);

        var pause = Objet("Pause", null);
        pause.AddComponent<State_Pause>();

        var win = Objet("Win", null);
        var etatWin = win.AddComponent<State_Win>();
        etatWin.cameraCanvas = cameraCanvas;
        calculScore.textScoreFreeFlight = Texte(win, "ScoreVolFinal");
        calculScore.textScoreFuel = Texte(win, "ScoreCarburant");
        calculScore.textScoreCible = Texte(win, "ScoreCible");
        calculScore.TextScoreFinal = Texte(win, "ScoreFinal");
        etoiles.EtoileLvl_Actuel = Etoiles("EtoileLvl_Actuel", win);
        Bouton(win, "Recommencer", etatWin.Recommencer);
        Bouton(win, "Continuer", etatWin.Continuer);
        Bouton(win, "Quitter", etatWin.Quitter);

        var credit = Objet("Credit", null);
        var etatCredit = credit.AddComponent<State_Credit>();
        Texte(credit, "TexteCredit", "Un jeu de lancement de fusée.");
        Bouton(credit, "Retour", etatCredit.Retour);

        // This order must match STATE: index 0 is the menu for STATE.MENU, through index 5, the
        // credits for STATE.CREDIT. Swapping two entries would show the wrong object for a state.
        machine.stateGameObjectList = new[] { menu, selection, jeu, pause, win, credit };
        // Only Menu stays active, so at first only its buttons can be found by Hote's click.
        foreach (var etat in new[] { selection, jeu, pause, win, credit }) etat.SetActive(false);

        // The launch scene, shown only while playing: the ramp faces +z, the camera looks at it from +x.
        var sceneFusee = Objet("SceneFusee", null);
        sceneFusee.tag = "Scene Fusee";
        sceneFusee.SetActive(false);
        activeScene.sceneFusee = sceneFusee;
        var plateforme = Objet("PlateformeMobile", sceneFusee);
        // A pitch of 315, that is -45, tilts the platform's forward axis up to halfway between +y
        // and +z, toward the targets at positive y and z.
        plateforme.transform.localEulerAngles = new Vector3(315, 0, 0);
        var launch = plateforme.AddComponent<Launch>();
        launch.plateforme_Mobile = plateforme;
        jauge.launcher = plateforme;
        var rampe = Objet("Rampe", plateforme);
        rampe.AddComponent<GenerationVaisseau>().rampe = rampe;
        launch.grosseFlamme = Particules("GrosseFlamme", rampe, 0, 0, -4);
        launch.grosseFumee = Particules("GrosseFumee", rampe, 0, 0, -5);
        var cameraPrincipale = Objet("CameraPrincipale", sceneFusee, 60, 0, 0);
        cameraPrincipale.tag = "MainCamera";
        // A yaw of 270 turns the camera's forward axis to -x, so from x 60 it looks back at the
        // ramp near the origin.
        cameraPrincipale.transform.localEulerAngles = new Vector3(0, 270, 0);
        cameraPrincipale.AddComponent<Camera>();
        var moveCamera = cameraPrincipale.AddComponent<MoveCamera>();
        moveCamera.yMin = -20;
        moveCamera.yMax = 120;
        moveCamera.zMin = -20;
        moveCamera.zMax = 200;
        moveCamera.xMinZoom = 20;
        moveCamera.xMaxZoom = 120;
        // This camera is 30 units along +x from ZoneFin and faces -x, so it looks at ZoneFin,
        // which sits where level 1's target is, at (0, 40, 40).
        var cameraFinish = Objet("CameraFinish", sceneFusee, 30, 40, 40);
        cameraFinish.transform.localEulerAngles = new Vector3(0, 270, 0);
        cameraFinish.AddComponent<Camera>();
        var zoneFin = Objet("ZoneFin", sceneFusee, 0, 40, 40);
        var cameraManager = zoneFin.AddComponent<CameraManager>();
        cameraManager.cameraPrincipale = cameraPrincipale;
        cameraManager.cameraFinnish = cameraFinish;

        // The prefabs, under an inactive holder.
        var prefabs = Objet("Prefabs", null);
        // The holder is deactivated first, so every template under it is inactive in hierarchy,
        // and Trouver prefers active copies with the same name.
        prefabs.SetActive(false);
        var vaisseau = Flammes(Objet("Vaisseau", prefabs));
        vaisseau.layer = 11;
        vaisseau.tag = "Player";
        Corps(vaisseau, 20);
        vaisseau.AddComponent<Vaisseau>();
        var lumieres = vaisseau.AddComponent<LumiereVaisseau>();
        lumieres.light1 = Objet("Lumiere1", vaisseau);
        lumieres.light2 = Objet("Lumiere2", vaisseau);
        lumieres.light3 = Objet("Lumiere3", vaisseau);
        // The three lights start dark instead of at the default intensity of 1.
        foreach (var lumiere in new[] { lumieres.light1, lumieres.light2, lumieres.light3 }) lumiere.AddComponent<Light>().intensity = 0;
        data.vaisseauObject = vaisseau;

        var fuseeAuto = Flammes(Objet("FuseeAuto", prefabs));
        fuseeAuto.layer = 8;
        Corps(fuseeAuto, 20);
        fuseeAuto.AddComponent<Vaisseau_Automatique>();
        spawn.fuseeAuto = fuseeAuto;

        var asteroide = Objet("Asteroide", prefabs);
        asteroide.layer = 8;
        asteroide.transform.localScale = new Vector3(2, 2, 2);
        // A single asteroid template, twice the size and five times the rockets' mass, is shared
        // by the asteroid launchers of all five levels.
        Corps(asteroide, 100);

        data.explosionVaisseau = Particules("ExplosionVaisseau", prefabs);
        data.explosionObjets = Particules("ExplosionObjets", prefabs);
        data.explosionEnd = Particules("ExplosionFin", prefabs);

        data.LVLS = new UnityEngine.Object[5];
        // LVLS[i] holds level i+1, matching numerolvl, which Hote displays plus one.
        for (int i = 0; i < 5; i++) data.LVLS[i] = Niveau(i, prefabs, asteroide);
        // The values rise by 500 per level, from 5000 for level 1 to 7000 for level 5.
        etoiles.allStar_Lvl_1 = 5000;
        etoiles.allStar_Lvl_2 = 5500;
        etoiles.allStar_Lvl_3 = 6000;
        etoiles.allStar_Lvl_4 = 6500;
        etoiles.allStar_Lvl_5 = 7000;
    }

    // Level i: the target a little higher and further each level, and the hazards around the path.
    static GameObject Niveau(int i, GameObject prefabs, GameObject asteroide)
    {
        var niveau = Objet("Niveau " + (i + 1), prefabs);
        // For i = 0 the target is at (0, 40, 40), and for i = 4 at (0, 80, 120): 10 units higher
        // and 20 further for each level.
        var cible = Objet("Cible", niveau, 0, 40 + 10 * i, 40 + 20 * i);
        // Arrivee sits exactly on the target, and its Gestion_End is given the target object.
        Objet("Arrivee", niveau, 0, 40 + 10 * i, 40 + 20 * i).AddComponent<Gestion_End>().cible = cible;

        // The planet and the clouds share the point (0, 90, 20). The gravity field is a child
        // scaled by 40 and carries the sphere collider and the gravity script.
        var planete = Objet("Planete", niveau, 0, 90, 20);
        planete.AddComponent<DestructionObject>();
        planete.AddComponent<RotationPlanet>();
        var champ = Objet("ChampGravite", planete);
        champ.transform.localScale = new Vector3(40, 40, 40);
        champ.AddComponent<SphereCollider>();
        champ.AddComponent<Planet_gravity>();
        // The moon is 30 units along z from the planet it is given as its target.
        var lune = Objet("Lune", niveau, 0, 90, 50);
        lune.AddComponent<Lune>().planetTarget = planete;
        Objet("Nuages", niveau, 0, 90, 20).AddComponent<Nuage>();

        var trouNoir = Objet("TrouNoir", niveau, 0, 20, 90);
        var portails = trouNoir.AddComponent<TrouNoir>();
        portails.TrouNoirEntree = Objet("TrouNoirEntree", trouNoir);
        // The exit's local (0, 60, 40) from the black hole at (0, 20, 90) puts it at (0, 80, 130),
        // and Spawn sits 5 units further along z, at (0, 80, 135).
        portails.TrouNoirSortie = Objet("TrouNoirSortie", trouNoir, 0, 60, 40);
        portails.particuleTrouNoirEntree = Particules("ParticuleEntree", trouNoir).gameObject;
        portails.particuleTrouNoirSortie = Particules("ParticuleSortie", portails.TrouNoirSortie).gameObject;
        portails.Spawn = Objet("Spawn", portails.TrouNoirSortie, 0, 0, 5);

        var asteroides = Objet("Asteroides", niveau, 0, -30, 70);
        var lanceur = asteroides.AddComponent<Asteroid>();
        // The two helper points are 5 and 10 units above the launcher at (0, -30, 70).
        lanceur.helperDirection = Objet("HelperDirection", asteroides, 0, 5, 0);
        lanceur.helperDirection2 = Objet("HelperDirection2", asteroides, 0, 10, 0);
        lanceur.asteroidPrefab = asteroide;

        // A cube of mass 100 sits below the path at (0, -10, 110), with the Collider and Rigidbody
        // that Corps adds.
        var cube = Objet("Cube", niveau, 0, -10, 110);
        Corps(cube, 100);
        cube.AddComponent<PousseCube>();
        return niveau;
    }
}
