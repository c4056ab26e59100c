/*
 * Handles the win screen's buttons. Each one destroys the ship and level, clears the launch and
 * impact flags, zeroes the score and arms a level load. They differ in whether the index advances
 * and which state comes next. Quitter and Continuer save dernierLvlJoue + 1 to PlayerPrefs.
 */
using UnityEngine;

public class State_Win : MonoBehaviour {

    public GameObject cameraCanvas;
    bool activeChangementlvl = true;

    public void Recommencer()
    {
        Destroy(GenerationVaisseau.instance.vaisseauGenerate);
        DATA.instance.isLaunch = false;
        DATA.instance.impact = false;
        State_Jeu.chargementLvl = true;
        DATA.instance.estDetruit = true;
        DATA.instance.scoreEnCours = 0;

        Destroy(State_Jeu.leNiveau);

        // Stays in JEU with an unchanged index, so State_Jeu respawns the same level.
        State_Machine.instance.state = STATE.JEU;
    }

    public void Quitter()
    {
        // Reshows the camera canvas before going back to the menu.
        cameraCanvas.SetActive(true);
        PlayerPrefs.SetInt("dernierLvlJoue", DATA.instance.dernierLvlJoue + 1);
        Destroy(GenerationVaisseau.instance.vaisseauGenerate);
        Destroy(State_Jeu.leNiveau);

        DATA.instance.isLaunch = false;
        DATA.instance.impact = false;
        DATA.instance.estDetruit = true;

        State_Jeu.chargementLvl = true;

        DATA.instance.scoreEnCours = 0;

        // Past the last level the index stays on the final one, which selection then shows.
        if (DATA.instance.numerolvl < DATA.instance.lvlmax - 1)
            DATA.instance.numerolvl++;
        State_Machine.instance.state = STATE.MENU;
    }

    public void Continuer()
    {
        PlayerPrefs.SetInt("dernierLvlJoue", DATA.instance.dernierLvlJoue + 1);

        Destroy(GenerationVaisseau.instance.vaisseauGenerate);
        Destroy(State_Jeu.leNiveau);

        DATA.instance.isLaunch = false;
        DATA.instance.impact = false;
        DATA.instance.estDetruit = true;

        State_Jeu.chargementLvl = true;

        DATA.instance.scoreEnCours = 0;

        // Advances without a cap. After the last level the index reaches lvlmax, and State_Jeu
        // then clamps it and opens level selection instead of loading.
        DATA.instance.numerolvl++;
        State_Machine.instance.state = STATE.JEU;
    }


}
