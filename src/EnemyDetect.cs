using UnityEngine;

public class EnemyDetect : MonoBehaviour {

    AIGaldelor ObjAI;
	// Use this for initialization
	void Start () {
        // Searches this object and its parents, so the detector can sit on any child object.
        ObjAI = GetComponentInParent<AIGaldelor>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  
}
