/*
 * Runs the in-game state. While chargementLvl is set, Update spawns the prefab for the current
 * level index, or, past the last level, clamps the index and goes back to level selection. It also
 * handles pause, resume, restart and quit. The static leNiveau and chargementLvl are shared with
 * the selection and win screens.
 */
using UnityEngine;

public class State_Jeu : MonoBehaviour {
    public static GameObject leNiveau = null;

    public GameObject cameraCanvas;

    public static bool chargementLvl;

    public GameObject menuPause;

    void Start()
    {
        menuPause.SetActive(false);
    }

    void Update () 
    {
        // Runs only while this state's object is active, so a load requested from the menu waits
        // until the state machine enters JEU.
        if (chargementLvl)
        {
            if (DATA.instance.numerolvl < DATA.instance.lvlmax)
            {
                leNiveau = Instantiate(DATA.instance.LVLS[DATA.instance.numerolvl], Vector3.zero, Quaternion.identity) as GameObject;
                cameraCanvas.SetActive(false);
                chargementLvl = false;
            }
            else
            {
                // Example: with lvlmax 5 and index 5 the index becomes 4, the last level, and the
                // selection screen shows it.
                DATA.instance.numerolvl = DATA.instance.lvlmax - 1;
                State_Machine.instance.state = STATE.SELECTION_LVL;
                cameraCanvas.SetActive(true);
                chargementLvl = false;
            }
        }
        
	}
    public void Pause()
    {
        menuPause.SetActive(true);
        // A timeScale of 0 freezes physics and scaled time until Continuer or Quitter sets it back
        // to 1.
        Time.timeScale = 0;
    }
    public void Quitter()
    {
        menuPause.SetActive(false);
        Time.timeScale = 1;

        cameraCanvas.SetActive(true);

        Destroy(GenerationVaisseau.instance.vaisseauGenerate);
        Destroy(leNiveau);

        DATA.instance.isLaunch = false;
        DATA.instance.impact = false;
        DATA.instance.estDetruit = true;

        // Arms a load so the level at the current index is spawned the next time the game state is
        // entered.
        chargementLvl = true;

        DATA.instance.scoreEnCours = 0;

        State_Machine.instance.state = STATE.MENU;
    }

    public void Continuer()
    {
        menuPause.SetActive(false);
        Time.timeScale = 1;
    }

    public void Recommencer()
    {
        menuPause.SetActive(false);
        Time.timeScale = 1;
        // Removes only the ship. The level and the score stay as they are, and the state stays in
        // game.
        DestructionObject.vaisseauDetruit = true;
        Destroy(GenerationVaisseau.instance.vaisseauGenerate);

        DATA.instance.isLaunch = false;
        DATA.instance.estDetruit = true;
    }
}
