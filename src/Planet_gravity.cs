/*
 * Pulls each body inside the sphere trigger toward the centre, harder the closer it is.
 */
using UnityEngine;

public class Planet_gravity : MonoBehaviour {

    float gravityForce;
    public float gravityMax = 0.1f;
    float pourcentage;

    void OnTriggerStay(Collider collider){
    
        Vector3 distance = collider.transform.position -transform.position;
        // Distance as a percent of the trigger's world radius. Example: scale 10 and radius 0.5
        // give 5 units, so a body 2.5 away is at 50 and gets a factor of 0.1 × 50 = 5.
        pourcentage = (distance.magnitude * 100 / transform.localScale.x / GetComponent<SphereCollider>().radius);
        if (pourcentage < 100)
        {
            gravityForce = gravityMax * (100 - pourcentage);
            // The vector is not normalised, so the impulse also grows with distance. Each body
            // inside must carry a Rigidbody.
            collider.GetComponent<Rigidbody>().AddForce(-distance * gravityForce * Time.deltaTime, ForceMode.Impulse);
        }
  }

    }
