using UnityEngine;

public class WheelRotationScript : MonoBehaviour {

	public bool check = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree about local Z each frame, so the speed follows the frame rate.
        transform.Rotate(new Vector3(0, 0, 1));
	}
}
