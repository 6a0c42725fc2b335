using UnityEngine;

public class destinationScript : MonoBehaviour {

	public GameObject Target;
	public GameObject Player;
	private Vector3 pos = new Vector3();
	// Use this for initialization
	void Start () {
        // The start position is kept so the marker can return to it.
        pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        Player = GameObject.FindWithTag("MapCam");

		float distance = Vector3.Distance(Player.transform.position, pos);
		// While its start is more than 300 units from the map camera, the marker sits on the camera;
		// otherwise it sits at its start.
		if(distance > 300)
			gameObject.transform.position = Player.transform.position;
		else
        	transform.position = pos;		
	}
}
