/*
 * Keeps one fuseeAuto instance present. Whenever the tracked copy is missing or destroyed, Update
 * instantiates a new one at SpawnZone and parents it under parentfusee, keeping its world
 * position.
 */
using UnityEngine;

public class FuseAutomatiqueSpawn : MonoBehaviour {

    public Object fuseeAuto;
    GameObject fuseeAuto2;
    public GameObject SpawnZone;
    public GameObject parentfusee;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (fuseeAuto2 == null)
        {
            fuseeAuto2 = Instantiate(fuseeAuto, SpawnZone.transform.position, Quaternion.identity) as GameObject;
            fuseeAuto2.transform.SetParent(parentfusee.transform, true);

        }
    }

}
