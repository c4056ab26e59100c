/*
 * Flies the player ship. On launch it points the ship along its motion, shows the main flame, and
 * turns stick input into thrust and torque that burn the shared fuel. Flame particles are found by
 * child name in Start. Every physics step clears the flames and reapplies them from input.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

public class Vaisseau : MonoBehaviour {

    private Vector3 positionPrec;
    Dictionary<string, ParticleSystem> particlesDic;
    /// <summary>
    /// Static, so all ships of this class share one value, the latest written. Example: a velocity
    /// of 2 gives 20.
    /// </summary>
    public static float speed;

    float sensibiliteJoystick = 0.01f;
        void Start () {
        // Seeded one unit behind the ship, so the first direction points along its forward axis.
        positionPrec = transform.position - transform.forward;
        particlesDic = new Dictionary<string, ParticleSystem>();

        ParticleSystem[] ps = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < ps.Length; i++)
        {
            // Children must have distinct names, since Add throws on a duplicate. GFlamme,
            // LFlamme1 and LFlamme2 must exist, or FixedUpdate's lookups throw.
            particlesDic.Add(ps[i].name, ps[i]);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android only near-full stick deflection counts as input.
            sensibiliteJoystick = 0.9f;
        }


        
    }
	void FixedUpdate () {


        // While an impact is flagged, speed keeps its last value.
        if (!DATA.instance.impact)
        {
            speed = gameObject.GetComponent<Rigidbody>().velocity.magnitude*10;

        }

        particlesDic["GFlamme"].enableEmission = false;
        particlesDic["LFlamme1"].enableEmission = false;
        particlesDic["LFlamme2"].enableEmission = false;



        if (DATA.instance.isLaunch)
        {
            // Only reorients above 1, a velocity of 0.1, so a near-still ship keeps its heading
            // and never gets a zero direction.
            if (speed > 1)
            {
                Vector3 direction = (transform.position - positionPrec).normalized;
                transform.rotation = Quaternion.LookRotation(direction);
            }

            particlesDic["GFlamme"].enableEmission = true;
            particlesDic["GFlamme"].startSize = 1;
            particlesDic["GFlamme"].startSpeed = 10;
            particlesDic["GFlamme"].startColor = new Color(1, 0.3f, 0.3f);

            particlesDic["LFlamme1"].enableEmission = false;
            particlesDic["LFlamme2"].enableEmission = false;


            if (CrossPlatformInputManager.GetAxis("Vertical") > sensibiliteJoystick && DATA.instance.fuelRestant >0f)
            {
                particlesDic["GFlamme"].startSize = 5;
                particlesDic["GFlamme"].startSpeed = 50;
                particlesDic["GFlamme"].startColor = new Color(0.3f, 0.55f, 1);

                GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 25f, ForceMode.Acceleration);
                // Fuel drains 100 per second while thrusting. The check happens before the
                // subtraction, so fuel can end slightly below zero, for example 1 minus 2 in a
                // 0.02 s step.
                DATA.instance.fuelRestant -= 100 * Time.deltaTime;
            }
          
            if (CrossPlatformInputManager.GetAxis("Horizontal") < -sensibiliteJoystick && DATA.instance.fuelRestant > 0f)
            {
                // Torque scales with speed, so a slow ship barely turns. Example: speed 20 and a
                // 0.02 s step give 0.4. Each side burn costs 50 fuel per second.
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * speed * Time.deltaTime, ForceMode.Acceleration);
                particlesDic["LFlamme2"].enableEmission = true;
                DATA.instance.fuelRestant -= 50 * Time.deltaTime;
            }

            if (CrossPlatformInputManager.GetAxis("Horizontal") > sensibiliteJoystick && DATA.instance.fuelRestant > 0f)
            {

                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left * speed * Time.deltaTime, ForceMode.Acceleration);
                particlesDic["LFlamme1"].enableEmission = true;
                DATA.instance.fuelRestant -= 50 * Time.deltaTime;

            }
            }

        // Updated every step, even before launch, so the first launched step measures one step of
        // motion.
        positionPrec = transform.position;
    }

}
