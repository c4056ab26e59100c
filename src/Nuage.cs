/*
 * Spins the object about the world up axis at 2 degrees per second.
 */
using UnityEngine;

public class Nuage : MonoBehaviour {

    float vitesse = 2;

	void Start () {
	
	}
	
	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * vitesse);
    }
}
