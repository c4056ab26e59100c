/*
 * Spins the object forever about a random axis at a random rate.
 */
using UnityEngine;

public class RotationPlanet : MonoBehaviour {


    float vitesseRotation;


    float x;
    float y;
    float z;

    void Start () {

         // Each component lies in [-10, 10] and the rate in [0.1, 0.6], so rotation speed per axis
         // is at most 6 degrees per second.
         x = Random.Range(-10f, 10f);
         y = Random.Range(-10f, 10f);
         z = Random.Range(-10f, 10f);
         vitesseRotation = Random.Range(0.1f, 0.6f);
        
        
	}
	
	void Update () {
        transform.Rotate(new Vector3(x* Time.deltaTime * vitesseRotation, y * Time.deltaTime * vitesseRotation, z * Time.deltaTime * vitesseRotation));
    }
}
