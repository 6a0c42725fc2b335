/*
 * Reacts to the player's vehicle striking other objects, picking a reaction from the other
 * object's tag and from StaticVariables.LevelCount. A tagged car is broken into loose physics
 * pieces and its body is thrown upward with its NavMeshAgent stopped. Meanwhile this vehicle
 * freezes, Pivots swap and time slows, until the wait coroutine hands control back. A fast hit on
 * a pedestrian knocks it down, and CharcterCheck holds off the stay and exit handlers until
 * CharcaterDisappear hides it.
 */
using UnityEngine;
using System.Collections;

public class HitOtherCar : MonoBehaviour {

	public Transform PivotPos;
	/// <summary>
	/// Index 0 is active while driving and index 1 during a crash; the car branches and wait swap
	/// them.
	/// </summary>
	public GameObject[] Pivots;
	public GameObject[] Wheels;
	private bool check;
	private bool CharcterCheck;
	public GameObject FireParticals;
	public GameObject FireParticals2;
	public GameObject BloodParticals;
	private Collision Other;
	public GameObject CarControls;
	public GameObject BodyRigid;
	public GameObject BodyRigid2;	

	void Start () {		
		// Cleared at start so the stay and exit handlers act from the first contact.
		CharcterCheck = false;
	}
	void Update () {		
	}

	void  OnCollisionEnter ( Collision Col){
		// On level 10 a PersionCar contact counts toward the level goal and wrecks that car, but
		// this vehicle, the time scale and the other car's tag are left as they are.
		if (StaticVariables.LevelCount == 10 && Col.gameObject.tag=="PersionCar") {
			StaticVariables.LevelCompCount++;
			// Child 1 of the other car is switched on and, further down, child 0 is switched off;
			// child 2 holds the pieces to scatter.
			Col.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			GameObject group=Col.collider.gameObject.transform.GetChild (2).gameObject;
			for (int i=group.transform.childCount-1; i>=0; i--) {
				// Each piece gets its own Rigidbody of mass 10, a push of 10000 along this
				// vehicle's up axis and a BoxCollider, so it falls and collides alone once
				// unparented.
				group.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ();
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().AddForce (transform.up * 10000);
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass=10;
				group.transform.GetChild (i).transform.gameObject.AddComponent<BoxCollider> ();
				// Counting down, unparenting a part leaves the indexes of the parts still to come
				// as they were, so every part detaches.
				group.transform.GetChild (i).transform.SetParent (null);			
			}
			// A kinematic body ignores forces, so the other car is made dynamic before the upward
			// push.
			Col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			// GetComponentInParent checks the collider's own object first and then its parents, so
			// the body found may be the car's root.
			Rigidbody Capsule=Col.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
			Capsule.mass=200;
			Capsule.AddForce (transform.up * 100000);
			Col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			// Zeroing speed and acceleration and then disabling the agent stops the car steering
			// itself while physics throws it.
			Col.gameObject.GetComponent<NavMeshAgent>().speed=0;
			Col.gameObject.GetComponent<NavMeshAgent>().acceleration=0;
			Col.gameObject.GetComponent<NavMeshAgent>().enabled=false;

		}
		if (Col.gameObject.tag == "Poll") {
			Col.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		}
		// Away from level 10 the three car tags share one reaction, and each clears the car's tag
		// so that wreck cannot set it off or add to LevelCompCount again.
		if(StaticVariables.LevelCount!=10){
		if (Col.gameObject.tag == "car") {
			// Driving input stops and this body goes kinematic, so the vehicle holds still through
			// the slow-motion crash until wait undoes both.
			GetComponent<VehicleControl>().enabled=false;
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			Pivots [0].SetActive(false);
			Pivots [1].SetActive(true);		
			// Level 3 counts car and car2 hits; level 8 counts MoveCar hits.
			if (StaticVariables.LevelCount == 3) {
				StaticVariables.LevelCompCount++;
			}
			Col.gameObject.tag="Untagged";
			FireParticals.SetActive(true);
			Col.collider.gameObject.transform.GetComponentInParent<NavMeshAgent>().enabled=false;
			GameObject group=Col.collider.gameObject.transform.GetChild (2).gameObject;
			for (int i=group.transform.childCount-1; i>=0; i--) {
				group.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ();
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().AddForce (transform.up * 10000);
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass=10;
				group.transform.GetChild (i).transform.gameObject.AddComponent<BoxCollider> ();
				// Each part needs a WheelRotationScript or this throws.
				group.transform.GetChild(i).GetComponent<WheelRotationScript>().enabled=false;
				group.transform.GetChild (i).transform.SetParent (null);			
			}
			Col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			// WaitForSeconds counts scaled time, so at 0.3 the first 1.5 s pause in wait lasts
			// about 5 real seconds.
			Time.timeScale = 0.3f;
			StartCoroutine ( wait (Col));
			Rigidbody Capsule=Col.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
			Capsule.mass=200;
			Capsule.AddForce (transform.up * 100000);
			Col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Col.gameObject.GetComponent<NavMeshAgent>().speed=0;
			Col.gameObject.GetComponent<NavMeshAgent>().acceleration=0;
			Col.gameObject.GetComponent<NavMeshAgent>().enabled=false;

			Other = Col;
			CarControls.SetActive (false);
			StartCoroutine ( wait (Col));
            Col.gameObject.tag = "Untagged";
		
			
		}
		if (Col.gameObject.tag == "MoveCar") {				
			Col.gameObject.tag="Untagged";
			GetComponent<VehicleControl>().enabled=false;
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			Pivots [0].SetActive(false);
			Pivots [1].SetActive(true);			
			Col.collider.gameObject.transform.GetComponentInParent<NavMeshAgent>().enabled=false;
			GameObject group=Col.collider.gameObject.transform.GetChild (2).gameObject;
			for (int i=group.transform.childCount-1; i>=0; i--) {
				group.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ();
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().AddForce (transform.up * 10000);
				group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass=10;
				group.transform.GetChild (i).transform.gameObject.AddComponent<BoxCollider> ();
				group.transform.GetChild(i).GetComponent<WheelRotationScript>().enabled=false;
				group.transform.GetChild (i).transform.SetParent (null);		
			}
			Col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			// MoveCar hits run slower: at 0.1 the first 1.5 s pause in wait takes about 15 real
			// seconds.
			Time.timeScale = 0.1f;
			StartCoroutine ( wait (Col));
			Rigidbody Capsule=Col.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
			Capsule.mass=200;
			Capsule.AddForce (transform.up * 100000);
			Col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Col.gameObject.GetComponent<NavMeshAgent>().speed=0;
			Col.gameObject.GetComponent<NavMeshAgent>().acceleration=0;
			Col.gameObject.GetComponent<NavMeshAgent>().enabled=false;
			
			Other = Col;
			CarControls.SetActive (false);
			StartCoroutine ( wait (Col));
			if(StaticVariables.LevelCount==8){
				StaticVariables.LevelCompCount++;
			}
		}

			// car2 follows the car path except that this vehicle's body is not made kinematic.
			if (Col.gameObject.tag == "car2") {
				Col.gameObject.tag="Untagged";
				GetComponent<VehicleControl>().enabled=false;				
				Pivots [0].SetActive(false);
				Pivots [1].SetActive(true);		
				if (StaticVariables.LevelCount == 3) {
					StaticVariables.LevelCompCount++;
				}				
				FireParticals.SetActive(true);
				Col.collider.gameObject.transform.GetComponentInParent<NavMeshAgent>().enabled=false;
				GameObject group=Col.collider.gameObject.transform.GetChild (2).gameObject;
				for (int i=group.transform.childCount-1; i>=0; i--) {
					group.transform.GetChild (i).gameObject.AddComponent<Rigidbody> ();
					group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().AddForce (transform.up * 10000);
					group.transform.GetChild (i).gameObject.GetComponent<Rigidbody> ().mass=10;
					group.transform.GetChild (i).transform.gameObject.AddComponent<BoxCollider> ();
					group.transform.GetChild(i).GetComponent<WheelRotationScript>().enabled=false;
					group.transform.GetChild (i).transform.SetParent (null);			
				}
				Col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
				Time.timeScale = 0.3f;
				StartCoroutine ( wait (Col));
				Rigidbody Capsule=Col.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
				Capsule.mass=200;
				Capsule.AddForce (transform.up * 100000);
				Col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				Col.gameObject.GetComponent<NavMeshAgent>().speed=0;
				Col.gameObject.GetComponent<NavMeshAgent>().acceleration=0;
				Col.gameObject.GetComponent<NavMeshAgent>().enabled=false;
				
				Other = Col;
				CarControls.SetActive (false);
				StartCoroutine ( wait (Col));
			}
		}
		// Only accel above 0.3 knocks a pedestrian down; the stay and exit handlers act only at
		// accel exactly 0.
		if (Col.gameObject.tag == "Head" && gameObject.GetComponent<VehicleControl>().accel >0.3f) {

			Rigidbody Capsule=Col.collider.gameObject.transform.GetComponentInParent<Rigidbody>();
			Capsule.mass=200;
			Capsule.AddForce (transform.up * 100000);
			// Set until the knocked pedestrian disappears, so the stay/exit reactions pause
			// meanwhile.
			CharcterCheck = true;
			Instantiate (BloodParticals, Col.transform.position,Col.transform.rotation);
			Col.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
	
			Col.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			Col.gameObject.animation.Play ("Idle_Combat_Neck");
			StartCoroutine (CharcaterDisappear(Col));
            // Clearing the tag keeps this and the stay and exit handlers from reacting to the same
            // pedestrian again.
            Col.gameObject.tag = "Untagged";
		}	
	}

	void OnCollisionStay(Collision Col)
	{
		// A stopped vehicle resting against a pedestrian halts it and replays the neck animation
		// on every physics step of the contact.
		if ((Col.gameObject.tag == "Head")&& (gameObject.GetComponent<VehicleControl>().accel ==0)&&(!CharcterCheck))
		{	
			Col.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
			Col.gameObject.animation.Play ("Idle_Combat_Neck");
		
		}
	}
	/// <summary>
	/// Leaving a pedestrian at zero accel lets it walk on, unless a knocked-down pedestrian has
	/// not yet disappeared.
	/// </summary>
	void OnCollisionExit(Collision Col)
	{
		if ((Col.gameObject.tag == "Head")&& (gameObject.GetComponent<VehicleControl>().accel ==0)&&(!CharcterCheck)) {
			Col.gameObject.GetComponent<NavMeshAgent> ().enabled = true;
			Col.gameObject.animation.Play ("Walk");
		}
	}
	/// <summary>
	/// After three scaled seconds the pedestrian is hidden and the flag clears; at timeScale 0.3
	/// that is about 10 real seconds.
	/// </summary>
	IEnumerator CharcaterDisappear(Collision other){
		yield return new WaitForSeconds (3);
		other.gameObject.SetActive (false);
		CharcterCheck = false;
	}
	/// <summary>
	/// After 1.5 scaled seconds the vehicle drives again from zero accel with a dynamic body under
	/// 0.3 slow motion. Three scaled seconds later, about 10 real seconds, Pivots return to normal,
	/// time runs at full speed and the controls reappear.
	/// </summary>
	IEnumerator wait ( Collision other)
	{
		yield return new WaitForSeconds (1.5f);
		GetComponent<VehicleControl>().enabled=true;
		gameObject.GetComponent<VehicleControl>().accel=0;
		gameObject.GetComponent<Rigidbody>().isKinematic=false;
		Time.timeScale = 0.3f;
		yield return new WaitForSeconds (3);			
		Pivots [0].SetActive (true);
		Pivots [1].SetActive (false);
		Time.timeScale = 1f;
		CarControls.SetActive (true);
	}
}
