using UnityEngine;

public class ParkingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins 5 degrees per frame, so speed depends on frame rate.
		transform.Rotate(new Vector3(0,0,5));
	}
}
