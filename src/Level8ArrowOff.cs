using UnityEngine;

public class Level8ArrowOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Hides itself in the first frame of any level other than 8; once inactive, Update no
		// longer runs.
		if (StaticVariables.LevelCount != 8) {
			gameObject.SetActive(false);
		}
	}
}
