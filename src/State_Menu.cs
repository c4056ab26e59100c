/*
 * Main menu buttons: open level selection, open credits, or quit the application.
 */
using UnityEngine;

public class State_Menu : MonoBehaviour {
    public void Jouer()
    {
        State_Machine.instance.state = STATE.SELECTION_LVL;
    }
    public void Quitter()
    {
        Application.Quit();
    }
    public void Credit()
    {
        State_Machine.instance.state = STATE.CREDIT;
    }
 }
