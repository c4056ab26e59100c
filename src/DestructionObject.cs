/*
 * Destroys what hits this object. A layer 8 object is replaced by a burst sized to its scale. A
 * layer 11 body is replaced by the ship explosion, and the hit ends the launch and flags the
 * destruction for other scripts.
 */
using UnityEngine;

public class DestructionObject : MonoBehaviour {

    ParticleSystem explosionDestructionVaisseau;
    ParticleSystem explosionDestructionObjets;
    /// <summary>
    /// This static flag is read by CameraManager. It is set on a layer 11 hit and cleared by the
    /// next collision of any other layer on any DestructionObject.
    /// </summary>
    public static bool vaisseauDetruit = false;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == 8)
        {
            explosionDestructionObjets = Instantiate(DATA.instance.explosionObjets, collision.transform.position, collision.transform.rotation) as ParticleSystem;
            explosionDestructionObjets.startSize = collision.transform.localScale.magnitude;
            explosionDestructionObjets.enableEmission = true;
            Destroy(collision.gameObject);
            Destroy(explosionDestructionObjets.gameObject, 6);
        }

        if (collision.gameObject.layer == 11)
        {
            explosionDestructionVaisseau = Instantiate(DATA.instance.explosionVaisseau, collision.transform.position, collision.transform.rotation) as ParticleSystem;
            explosionDestructionVaisseau.enableEmission = true;
            vaisseauDetruit = true;

            Destroy(collision.gameObject);
            DATA.instance.isLaunch = false;
            DATA.instance.estDetruit = true;
            Destroy(explosionDestructionVaisseau.gameObject, 6);
        }else
        {
            vaisseauDetruit = false;
        }
    }
}
