/*
 * Keeps a ship waiting on the ramp. Start spawns one 3.5 units behind the ramp along its forward
 * axis, and Update spawns a replacement whenever it is destroyed, resetting the running score.
 * Other scripts read vaisseauGenerate through the static instance.
 */
using UnityEngine;

public class GenerationVaisseau : MonoBehaviour {
    public static GenerationVaisseau instance;
    public GameObject rampe;
    public GameObject vaisseauGenerate;
    // Use this for initialization
    void Start () {
        if (instance != null)
        {
            Debug.Log("Objet déja instancié");
        }
        else
        {
            instance = this;
            DATA.instance.scoreEnCours = 0;
        }

        vaisseauGenerate = Instantiate(DATA.instance.vaisseauObject, rampe.transform.position - 3.5f*rampe.transform.forward, rampe.transform.rotation) as GameObject;
        vaisseauGenerate.transform.parent = rampe.transform;
    }
	
	// Update is called once per frame
	void Update () {
        if(vaisseauGenerate == null)
        {
            vaisseauGenerate = Instantiate(DATA.instance.vaisseauObject, rampe.transform.position - 3.5f * rampe.transform.forward, rampe.transform.rotation) as GameObject;
            vaisseauGenerate.transform.parent = rampe.transform;
            DATA.instance.scoreEnCours = 0;
        }
	}
}
