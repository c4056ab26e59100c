using UnityEngine;

public class CameraManager : MonoBehaviour {
    public GameObject cameraPrincipale;
    public GameObject cameraFinnish;
    bool replacementCamera = true;
    GameObject vaisseauLance;




    // Use this for initialization
    void Start ()
    {
        cameraFinnish.SetActive(false);	
	}
	
	// Update is called once per frame
	void Update () {

        // When the ship is destroyed, the main camera comes back in case the finish camera was
        // active.
        if (DestructionObject.vaisseauDetruit == true)
        {
            cameraFinnish.SetActive(false);
            cameraPrincipale.SetActive(true);
        }

        if (DATA.instance.isLaunch == true && replacementCamera == true)
        {
            replacementCamera = false;
            vaisseauLance = GenerationVaisseau.instance.vaisseauGenerate;
        }

        // After a launch ends, the camera is realigned on y and z with the new ship once it has
        // replaced the launched one; replacementCamera makes this happen once per flight.
        if (DATA.instance.isLaunch == false && replacementCamera == false && GenerationVaisseau.instance.vaisseauGenerate != vaisseauLance)
        {
            cameraPrincipale.transform.position = new Vector3(cameraPrincipale.transform.position.x, GenerationVaisseau.instance.vaisseauGenerate.transform.position.y, GenerationVaisseau.instance.vaisseauGenerate.transform.position.z);

            replacementCamera = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {       

        // Inside this trigger zone the finish camera replaces the main camera until the player
        // leaves.
        if (other.gameObject.tag == "Player")
        {

            cameraFinnish.SetActive(true);
            cameraPrincipale.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {

            cameraFinnish.SetActive(false);
            cameraPrincipale.SetActive(true);
        }
    }
}
