using UnityEngine;

public class WeaponRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree about Y each frame, so the speed follows the frame rate.
        transform.Rotate(new Vector3(0, 1, 0));
	}
}
