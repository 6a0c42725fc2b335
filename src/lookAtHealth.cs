using UnityEngine;

public class lookAtHealth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns to face the Player-tagged object every frame.
        transform.LookAt(GameObject.FindWithTag("Player").transform.position);
	}
}
