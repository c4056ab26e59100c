/*
 * Flies a ship without launch state or fuel. It always faces its direction of motion. Stick input
 * past 0.3 adds thrust or speed-scaled torque and lights the matching flames. For tempsAceel
 * seconds after Start it also thrusts on its own.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

public class Vaisseau_Automatique : MonoBehaviour {

    private Vector3 positionPrec;
    Dictionary<string, ParticleSystem> particlesDic;
    /// <summary>
    /// Static, so every instance writes the same shared value.
    /// </summary>
    public static float speed;

    public float tempsAceel = 2f;
    private float tempsAccelTemporaire;

    void Start () {
        positionPrec = transform.position - transform.forward;
        // Start of the automatic boost window. Example: Start at 5 s with tempsAceel 2 boosts
        // until 7 s.
        tempsAccelTemporaire = Time.time;
        particlesDic = new Dictionary<string, ParticleSystem>();

        ParticleSystem[] ps = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < ps.Length; i++)
        {
            particlesDic.Add(ps[i].name, ps[i]);
        }
    }
	void FixedUpdate () {

            speed = gameObject.GetComponent<Rigidbody>().velocity.magnitude*10;
            // A stationary ship gives a zero direction and keeps its heading.
            Vector3 direction = (transform.position - positionPrec).normalized;
            if (direction != Vector3.zero)
                transform.rotation = Quaternion.LookRotation(direction);
      

            // Idle flame by default. Thrust and boost below enlarge it and turn it blue.
            particlesDic["GFlamme"].enableEmission = true;
            particlesDic["GFlamme"].startSize = 1;
            particlesDic["GFlamme"].startSpeed = 10;
            particlesDic["GFlamme"].startColor = new Color(1, 0.3f, 0.3f);

            particlesDic["LFlamme1"].enableEmission = false;
            particlesDic["LFlamme2"].enableEmission = false;


            if (CrossPlatformInputManager.GetAxis("Vertical") > 0.3f)
            {
                particlesDic["GFlamme"].startSize = 5;
                particlesDic["GFlamme"].startSpeed = 50;
                particlesDic["GFlamme"].startColor = new Color(0.3f, 0.55f, 1);

                // Stacks with the boost force, so both together give 30 in a step.
                GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 15f, ForceMode.Acceleration);
            }

            if (CrossPlatformInputManager.GetAxis("Horizontal") < -0.3f)
            {
                // Pushing left torques about +x and lights LFlamme2, and pushing right does the
                // opposite. The amount grows with speed.
                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * speed * Time.deltaTime, ForceMode.Acceleration);
                particlesDic["LFlamme2"].enableEmission = true;
            }

            if (CrossPlatformInputManager.GetAxis("Horizontal") > 0.3f)
            {

                GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left * speed * Time.deltaTime, ForceMode.Acceleration);
                particlesDic["LFlamme1"].enableEmission = true;
            }

            if (tempsAccelTemporaire + tempsAceel > Time.time)
            {
                particlesDic["GFlamme"].startSize = 5;
                particlesDic["GFlamme"].startSpeed = 50;
                particlesDic["GFlamme"].startColor = new Color(0.3f, 0.55f, 1);

                GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 15f, ForceMode.Acceleration);
            }
        

        // Stored after all forces, so the next step's direction is the motion across this step.
        positionPrec = transform.position;
    }

}
