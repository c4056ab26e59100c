/*
 * Runs the launch pad before a flight. The horizontal axis tilts the mobile platform, and holding
 * the vertical axis burns fuel and grows the flame. Jump pushes the ship forward with a force
 * proportional to the fuel burned and marks the flight as launched.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Launch : MonoBehaviour {

    GameObject vaisseau;
    public GameObject plateforme_Mobile;
    public ParticleSystem grosseFlamme;
    public ParticleSystem grosseFumee;
    public int puissance;
    bool toucheEnfoncé;
    bool particulesDecolage;
    bool toucheRelache;

    float sensibiliteJoystick = 0.01f;
   
    private void Start()
    {
        grosseFlamme.enableEmission = false;
        grosseFumee.enableEmission = false;

        if(Application.platform == RuntimePlatform.Android)
        {
            sensibiliteJoystick = 0.9f;
        }
    }

    // Update is called once per frame
    void Update () {
        vaisseau = GenerationVaisseau.instance.vaisseauGenerate;
        if (toucheEnfoncé && CrossPlatformInputManager.GetAxis("Vertical") == 0)
        {
            toucheRelache = true;
        }

       

            if (DATA.instance.isLaunch == false)
        {
            // This keeps the pitch within 270 to 359 degrees. A value above 358 is pulled back by
            // 1, so turning right cannot wrap past 0, where neither tilt branch would run.
            if (plateforme_Mobile.transform.localEulerAngles.x > 358)
            {
                plateforme_Mobile.transform.localEulerAngles = new Vector3(plateforme_Mobile.transform.localEulerAngles.x - 1, plateforme_Mobile.transform.localEulerAngles.y, plateforme_Mobile.transform.localEulerAngles.z);
            }

            if(plateforme_Mobile.transform.localEulerAngles.x <= 359)
            {
                // With the horizontal axis between -0.9 and 0.9, both tilt branches run and cancel
                // out. Pushing past ±0.9 leaves one branch, which tilts 20 degrees per second.
                if (plateforme_Mobile.transform.localEulerAngles.x >= 270 && CrossPlatformInputManager.GetAxis("Horizontal") < 0.9f)
                {
                    plateforme_Mobile.transform.Rotate(Vector3.left * Time.deltaTime * 20);
                }
            }
            if (plateforme_Mobile.transform.localEulerAngles.x >= 270)
            {
                if (plateforme_Mobile.transform.localEulerAngles.x <= 359 && CrossPlatformInputManager.GetAxis("Horizontal") > -0.9f)
                {
                    plateforme_Mobile.transform.Rotate(Vector3.right * Time.deltaTime * 20);
                }
            }

            // Fuel drains at 50 per second, so a full 200 lasts 4 seconds; the >= 0 check lets the
            // last frame take it slightly below zero.
            if (CrossPlatformInputManager.GetAxis("Vertical") > 0.9f && DATA.instance.fuelRestant >= 0)
            {
                particulesDecolage = true;
                toucheEnfoncé = true;
                DATA.instance.fuelRestant -= 50 * Time.deltaTime;
            }
            
            if (CrossPlatformInputManager.GetButton("Jump"))
            {
                // The force is (fuelMax - fuelRestant) * 200, so burning 100 fuel gives 20000.
                // Setting isLaunch skips this whole block on later frames, so the push is applied
                // once.
                vaisseau.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * (DATA.instance.fuelMax - DATA.instance.fuelRestant) * 200);
                DATA.instance.isLaunch = true;
                particulesDecolage = false;
                grosseFlamme.enableEmission = false;
                grosseFumee.enableEmission = false;
            }            

            if (particulesDecolage)
            {
                grosseFlamme.enableEmission = true;
                // Flame and smoke size grow with the fuel burned: 100 burned gives a size of 4.
                grosseFlamme.startSize = (DATA.instance.fuelMax - DATA.instance.fuelRestant)/25;
                grosseFumee.enableEmission = true;
                grosseFumee.startSize = (DATA.instance.fuelMax - DATA.instance.fuelRestant) / 25;
            }            
        }
	}
}
