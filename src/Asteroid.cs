/*
 * Keeps one asteroid alive at a time. Whenever none is tracked or the last one has been destroyed,
 * Update spawns another here, parents it under the current level, and launches it with an impulse
 * along its local up axis and a random spin.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour {
    public GameObject helperDirection;
    public GameObject helperDirection2;
    public Object asteroidPrefab;
    private GameObject asteroid;
    public float vitesseAsteroid = 300;
    public float vitesseRotatioAsteroid = 300;
	// Use this for initialization
	void Start () {
        Destroy(helperDirection);
        Destroy(helperDirection2);
    }
	
	// Update is called once per frame
	void Update () {
		if(asteroid == null)
        {
            LanceAsteroid();
        }
	}

    void LanceAsteroid()
    {
        asteroid = Instantiate(asteroidPrefab, transform.position, transform.localRotation) as GameObject;
        asteroid.transform.parent = State_Jeu.leNiveau.transform;
        asteroid.transform.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * vitesseAsteroid, ForceMode.Impulse);
        // Torque on each axis is a random value in [-10, 10] times vitesseRotatioAsteroid, so it
        // ranges from -3000 to 3000 at the default.
        asteroid.transform.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-10f, 10f), Random.Range(-10f, 10f), Random.Range(-10f, 10f)) * vitesseRotatioAsteroid, ForceMode.Impulse);
    }
}
