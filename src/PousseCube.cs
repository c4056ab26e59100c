/*
 * Gives the Rigidbody a single push along +z on Start.
 */
using UnityEngine;

public class PousseCube : MonoBehaviour {

	void Start () {
        GetComponent<Rigidbody>().AddForce(-Vector3.back*10000);
	}
	
	void Update () {
	
	}
}
