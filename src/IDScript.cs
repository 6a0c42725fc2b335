using UnityEngine;

/// <summary>
/// Holds a single integer value set per object.
/// </summary>
public class IDScript : MonoBehaviour {
	public int i=0;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
