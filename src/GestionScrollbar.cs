/*
 * Drives the fuel gauge from DATA. Each frame it shows fuelRestant in whole units and sizes the
 * Scrollbar to fuelRestant/fuelMax, refilling the fuel to 200 first whenever estDetruit is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class GestionScrollbar : MonoBehaviour {

    public GameObject launcher;
    public static float valeurScrollbar;
    public Text textFuel;
    // Use this for initialization
    void Start ()
    {
        GetComponent<Scrollbar>().size = 1;
        DATA.instance.fuelRestant = DATA.instance.fuelMax;
    }

    // Update is called once per frame
    void Update()
    {
        if (DATA.instance.estDetruit)
        {
            DATA.instance.fuelMax = 200;
            DATA.instance.fuelRestant = DATA.instance.fuelMax;
            DATA.instance.estDetruit = false;
        }

        textFuel.text = (int)DATA.instance.fuelRestant + string.Empty;
        // The *100 and /100 cancel out, so 150 of 200 gives 0.75.
        valeurScrollbar = (DATA.instance.fuelRestant * 100) / DATA.instance.fuelMax / 100;
        GetComponent<Scrollbar>().size = valeurScrollbar;

    }
}
