/*
 * Keeps a single active screen. The first instance registers itself as the shared instance and
 * starts in MENU. Every frame it activates the object for the current state and deactivates the
 * others.
 */
using UnityEngine;

public class State_Machine : MonoBehaviour {
    
    public static State_Machine instance;
    public STATE state;
    public GameObject[] stateGameObjectList;



	// Use this for initialization
	void Start () {

        // A second copy logs and does not replace the registered instance, but its own Update
        // still runs.
        if (instance != null)
        {
            Debug.Log("Singleton cannot instanciate twice");
            return;
        }

        instance = this;

        state = STATE.MENU;


    }

	// Update is called once per frame
	void Update () {

        // Uses each state's numeric value as an array index, so stateGameObjectList needs an entry
        // for every value the loop visits below 6.
        for (STATE stateIterate = STATE.MENU; (int)stateIterate < 6; ++stateIterate)
        {
            if (stateIterate == state)
            {
                stateGameObjectList[(int)stateIterate].SetActive(true);
            }
            else
            {
                stateGameObjectList[(int)stateIterate].SetActive(false);
            }
        }
    }
}
