/*
 * Level selection screen. The chosen level's button is disabled and tinted green through its
 * disabled colour. Buttons up to the highest level reached stay clickable, and later ones are
 * locked. Validation enters the game and requests a level load.
 */
using UnityEngine;
using UnityEngine.UI;

public class State_Selection_Lvl : MonoBehaviour {
    public Button valider;
    public Button[] lvlButtons;

    /// <summary>
    /// Starts at 0, matching the button that Start marks.
    /// </summary>
    int precNumeroLvl;

	void Start () {
        lvlButtons[0].interactable = false;
        ColorBlock colors = lvlButtons[0].colors;
        colors.disabledColor = Color.green;
        lvlButtons[0].colors = colors;
    }

    public void Retour()
    {
        State_Machine.instance.state = STATE.MENU;
    }

    public void Lvl1()
    {
        DATA.instance.numerolvl = 0;
    }
    public void Lvl2()
    {
        DATA.instance.numerolvl = 1;
    }
    public void Lvl3()
    {
        DATA.instance.numerolvl = 2;
    }
    public void Lvl4()
    {
        DATA.instance.numerolvl = 3;
    }
    public void Lvl5()
    {
        DATA.instance.numerolvl = 4;
    }
    public void Validation()
    {
        State_Machine.instance.state = STATE.JEU;
        State_Jeu.chargementLvl = true;

    }
    void Update()
    {
        // Runs only when the index changes. It frees the previous button and marks the new one.
        // The index must be 0 to 4, or the array lookup throws.
        if (DATA.instance.numerolvl != precNumeroLvl)
        {
            lvlButtons[precNumeroLvl].interactable = true;
            lvlButtons[DATA.instance.numerolvl].interactable = false;
            if (lvlButtons[DATA.instance.numerolvl] != null)
            {
                ColorBlock colors = lvlButtons[DATA.instance.numerolvl].colors;
                colors.disabledColor = Color.green;
                lvlButtons[DATA.instance.numerolvl].colors = colors;

            }


            precNumeroLvl = DATA.instance.numerolvl;


        }
        // Example: with lvlMaxAtteint 2 and level 1 chosen, buttons 0 and 2 are clickable, 1 is
        // green, and 3 and 4 are locked.
        for (int i = 0; i <=4; i++)
        {
            if (i <= DATA.instance.lvlMaxAtteint && precNumeroLvl !=i)
            {
                lvlButtons[i].interactable = true;
            }
            if (i > DATA.instance.lvlMaxAtteint)
            {
                lvlButtons[i].interactable = false;
            }
        }
    }
}   
