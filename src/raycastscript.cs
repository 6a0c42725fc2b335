/*
 * Each frame, casts a line toward target. On a hit, it logs the hit object's name, draws a red
 * line and moves indicator to the hit point. Otherwise indicator stays where it was.
 */
using UnityEngine;

public class raycastscript : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public Transform target;
    public GameObject indicator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   if(Physics.Linecast(transform.position, target.position, out hit))
	   {
		  	Debug.Log("hit object name"+hit.transform.gameObject.name);
		  	Debug.DrawLine(transform.position, target.transform.position, Color.red);

            indicator.transform.position = hit.point;
	   }
	}
}
