/*
 * Spins the black hole's entry and exit visuals and moves anything that enters its trigger to the
 * Spawn point.
 */
using UnityEngine;

public class TrouNoir : MonoBehaviour {

    public GameObject TrouNoirSortie;
    public GameObject TrouNoirEntree;
    public GameObject particuleTrouNoirSortie;
    public GameObject particuleTrouNoirEntree;

    public GameObject Spawn;
    public float vitesseRotationParticle = 6;
    public float vitesseRotation = 10;

	void Start () {
	
	}
	
	void Update () {
        TrouNoirSortie.transform.Rotate(new Vector3(0,0, -1* Time.deltaTime * vitesseRotation));
        TrouNoirEntree.transform.Rotate(new Vector3(0, 0, -1 * Time.deltaTime * vitesseRotation));
        // Example: vitesseRotation 10 and vitesseRotationParticle 6 turn the rings at -10 and the
        // exit particles at -60 degrees per second. The extra minus sign turns the entry particles
        // at +60.
        particuleTrouNoirSortie.transform.Rotate(new Vector3(0, 0, -1 * Time.deltaTime * vitesseRotation*vitesseRotationParticle));
        particuleTrouNoirEntree.transform.Rotate(new Vector3(0, 0, -1 * Time.deltaTime * vitesseRotation*-vitesseRotationParticle));
    }
    void OnTriggerEnter(Collider other)
    {
        // Only the position changes. This code leaves any Rigidbody's velocity untouched, so the
        // object leaves Spawn with its old motion.
        other.transform.position  = Spawn.transform.position;
    }
}
