/*
 * Empty component whose only effect is being attached to a GameObject.
 */
using UnityEngine;

public class State_Pause : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
