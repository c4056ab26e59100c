/*
 * Button handler that sends the state machine back to the menu.
 */
using UnityEngine;

public class State_Credit : MonoBehaviour {

    public void Retour()
    {
        State_Machine.instance.state = STATE.MENU;
    }
}
