/*
 * Drives a police NavMeshAgent toward the object tagged "car" once PoliceCarFunc, invoked 10
 * seconds after Start, sets ChaseStarted. Touching the car stops the agent, tilts the car, slows
 * time, shows BustedImage, cuts the car controls and then loads ObjectiveFail.
 */
using UnityEngine;
using System.Collections;

public class NavmeshScript : MonoBehaviour 
{
	public Transform FollowPosition;
	public NavMeshAgent mNavMeshAgent;
	public bool ChaseStarted;
	public GameObject CarControl;
	public GameObject BustedImage; 
	// Use this for initialization
	void Start () 
	{
		Invoke("PoliceCarFunc",10);
		ChaseStarted = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		print("gateCheck" + StaticVariables.IsGateOpen);
		// Needs an active object tagged "car" on every frame.
		FollowPosition = GameObject.FindWithTag("car").transform;
		// PoliceCarFunc sets ChaseStarted once the 10 second delay is over.
		if(mNavMeshAgent.enabled == true && ChaseStarted)
		{
			GetComponent<NavMeshAgent>().destination = FollowPosition.position;
		}
		
	}
	
	public void PoliceCarAgentSuspension()
	{
		Debug.Log ("in police car agent suspension");
		gameObject.GetComponent<Rigidbody> ().useGravity = true;
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		mNavMeshAgent.enabled = false;
		mNavMeshAgent.speed = 0;
		mNavMeshAgent.acceleration = 0;
	}

	/// <summary>
	/// Restores speed 40 and acceleration 50 after 5 seconds, undoing the zeroing done by
	/// PoliceCarAgentSuspension.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (5);
		mNavMeshAgent.enabled = true;
		mNavMeshAgent.speed = 40;
		mNavMeshAgent.acceleration = 50;
		gameObject.GetComponent<Rigidbody> ().useGravity = false;
	}

	void OnCollisionEnter(Collision Col)
	{
		if(Col.gameObject.tag == "car")
		{
			gameObject.GetComponent<Rigidbody>().useGravity = true;
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			// Sets the car's roll to -35 degrees and keeps its pitch and yaw.
			Col.transform.rotation= Quaternion.Euler (Col.transform.eulerAngles.x, Col.transform.eulerAngles.y, -35);
			mNavMeshAgent.enabled = false;
			mNavMeshAgent.speed = 0;
			mNavMeshAgent.acceleration = 0;
			// At a scale of 0.3, the 1-second Invoke takes about 3.3 real seconds.
			Time.timeScale = 0.3f;
			Invoke("AfterPoliceCarChase",1);
			BustedImage.SetActive(true);
			CarControl.SetActive(false);
			Col.gameObject.GetComponent<VehicleControl>().accel = 0;
		}
	}
	void AfterPoliceCarChase()
	{
		// Resets the time scale before loading the fail scene.
		Time.timeScale = 1;
		Application.LoadLevel("ObjectiveFail");
	}
	void PoliceCarFunc()
	{
		ChaseStarted = true;
	}
}
