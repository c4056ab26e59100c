using UnityEngine;

public class ActiveSceneFusee : MonoBehaviour {
    public GameObject sceneFusee;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The scene is switched on only while playing and only if no object tagged "Scene Fusee"
        // is already active; any other state hides it.
        if(State_Machine.instance.state == STATE.JEU && !GameObject.FindGameObjectWithTag("Scene Fusee"))
        {
            sceneFusee.SetActive(true);
        }else if (State_Machine.instance.state != STATE.JEU)
        {
            sceneFusee.SetActive(false);
        }
                
    }
}
