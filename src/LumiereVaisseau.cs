/*
 * Makes three lights pulse together. Their intensity rises at vitesseClignotement per second until
 * light1 reaches luminositeMax, then falls until light1 reaches 0, and repeats. Only light1's
 * intensity sets the direction, so the other two follow it in step only if they start at the same
 * intensity.
 */
using UnityEngine;

public class LumiereVaisseau : MonoBehaviour {

    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    bool valMax;
    public float luminositeMax = 1;
    public float vitesseClignotement = 1;
	// Update is called once per frame
	void Update () {

        // valMax holds the direction between the two limits; with both settings at 1, a full pulse
        // up and down takes about two seconds.
        if (light1.GetComponent<Light>().intensity >= luminositeMax)
        {
            valMax = true;
        }

        if (light1.GetComponent<Light>().intensity <= 0)
        {
            valMax = false;
        }

        if (valMax == false)
        {
            light1.GetComponent<Light>().intensity = light1.GetComponent<Light>().intensity + vitesseClignotement * Time.deltaTime;
            light2.GetComponent<Light>().intensity = light2.GetComponent<Light>().intensity + vitesseClignotement * Time.deltaTime;
            light3.GetComponent<Light>().intensity = light3.GetComponent<Light>().intensity + vitesseClignotement * Time.deltaTime;

        }

        if (valMax == true)
        {
            light1.GetComponent<Light>().intensity = light1.GetComponent<Light>().intensity - vitesseClignotement * Time.deltaTime;
            light2.GetComponent<Light>().intensity = light2.GetComponent<Light>().intensity - vitesseClignotement * Time.deltaTime;
            light3.GetComponent<Light>().intensity = light3.GetComponent<Light>().intensity - vitesseClignotement * Time.deltaTime;
        }
    }
}
