/*
 * Handles the landing on the end target. When a layer 11 body hits this object, it plays an end
 * explosion at the contact point, records the ship's pose and its distance to cible, and switches
 * the state to WIN two seconds later. While DATA.impact is set, Update pins the ship to the
 * recorded pose and sets Vaisseau.speed to 0.
 */
using UnityEngine;

public class Gestion_End : MonoBehaviour {
    public GameObject cible;     
    GameObject vaisseauReferenceImpact;
    Vector3 distanceImpactVector;
    Vector3 positionVaisseau;
    Vector3 rotationVaisseau;
    ParticleSystem ExplosionFin;
    bool vaisseauAtterit = false;

    // Update is called once per frame
    void Update () {
        // The reference is refreshed only once the previous ship is gone, so it follows
        // GenerationVaisseau's replacements.
        if (vaisseauReferenceImpact == null)
        {
            vaisseauReferenceImpact = GenerationVaisseau.instance.vaisseauGenerate;
        }
        if (DATA.instance.impact == true)
        {
            Vaisseau.speed = 0;
            vaisseauReferenceImpact.transform.position = positionVaisseau;           
            vaisseauReferenceImpact.transform.eulerAngles = rotationVaisseau;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.layer == 11)
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 position = contact.point;
            ExplosionFin = Instantiate(DATA.instance.explosionEnd, position, Quaternion.Euler(collision.transform.rotation.x+180, collision.transform.rotation.y, collision.transform.rotation.z)) as ParticleSystem;
            ExplosionFin.enableEmission = true;
            ExplosionFin.transform.rotation = Quaternion.LookRotation(ExplosionFin.transform.position - transform.position);
            Destroy(ExplosionFin.gameObject, 5);
            DATA.instance.impact = true;
            positionVaisseau = vaisseauReferenceImpact.transform.position;
            rotationVaisseau = vaisseauReferenceImpact.transform.eulerAngles;
            distanceImpactVector = cible.transform.position - collision.transform.position;
            // The distance runs from cible to the colliding body's position and feeds the target
            // bonus in CalculScore, 10000 divided by this distance.
            DATA.instance.distanceImpact = distanceImpactVector.magnitude;

            Invoke("NiveauWin", 2);
        }
    }

    void NiveauWin()
    {
        State_Machine.instance.state = STATE.WIN;
        vaisseauAtterit = false;
    }

}
