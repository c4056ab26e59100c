/*
 * Orbits the object around planetTarget about the world left axis while spinning it on a random
 * local axis, and stops once half a second has passed after any trigger contact.
 */
using UnityEngine;

public class Lune : MonoBehaviour {

    private float vitesseRotationLocal;
    public float vitesseRotation = 20;

    private float x;
    private float y;
    private float z;

    public GameObject planetTarget;

    /// <summary>
    /// Set so far ahead that the stop test stays false until OnTriggerEnter records the contact
    /// time; the frame that disables the component still moves it.
    /// </summary>
    private float timeTempo = 1000000;

    void Start () {
        x = Random.Range(-10f, 10f);
        y = Random.Range(-10f, 10f);
        z = Random.Range(-10f, 10f);
        vitesseRotationLocal = Random.Range(5f, 8f);
    }

    void Update () {
        if (timeTempo + 0.5f < Time.time) {
            this.enabled = false;
        }
        transform.RotateAround(planetTarget.transform.position, Vector3.left, vitesseRotation * Time.deltaTime);

        transform.Rotate(x * vitesseRotationLocal* Time.deltaTime, y * vitesseRotationLocal * Time.deltaTime, z * vitesseRotationLocal * Time.deltaTime);
    }
    void OnTriggerEnter(Collider other)
    {
        timeTempo = Time.time;
    }
}
