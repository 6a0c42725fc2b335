using UnityEngine;
using System.Collections;
using System;

public class TrafficCarScript : MonoBehaviour {

	public GameObject targets;
	Collider other ;
	public NavMeshAgent mNavMeshAgent;
	public int i;
	private float dist;
	public GameObject car;
	public GameObject ParkingArea;
	//LEVEL 9 variables
	public GameObject Carcontrol;
	public GameObject Buttons;
	public GameObject ZoomButton;
	public GameObject accel;
	public GameObject steering;
	public GameObject Player;
	public GameObject PlayerCam;
	public GameObject CarCam;

	// Use this for initialization
	void Start () 
	{
		
		mNavMeshAgent = GetComponent<NavMeshAgent>();
		// i must index an existing child of targets, and the car heads first to that waypoint.
		mNavMeshAgent.destination = targets.transform.GetChild(i).transform.position;
	}

	void OnTriggerEnter(Collider Col)
	{		
		if(StaticVariables.LevelCount == 10)    //Levc10
		{
			if(Col.gameObject.tag == "car")
			{
				print ("Char Collide");
				StaticVariables.CharaterCheck = false;
				gameObject.animation.Play("Idle_Combat_Neck");
				gameObject.animation.Stop("Run");
				gameObject.GetComponent<NavMeshAgent>().enabled = false;
				Col.gameObject.GetComponent<AudioSource>().enabled = true;
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				other = Col;
				// After 0.5 seconds the car takes over: physics is back on, the player is hidden
				// and the car camera is shown.
				Invoke("CharFunc",0.5f);
				StaticVariables.IsGateOpen = true;
			}

		}
	}
	void CharFunc()   //Level 10
	{
		print("ButtonBool"+StaticVariables.IsButton);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		other.gameObject.GetComponent<VehicleControl>().enabled = true;
		gameObject.SetActive(false);
		StaticVariables.ArrowCheck = true;
		// IsGateOpen, set on entry, stays true only on level 9.
		if(StaticVariables.LevelCount != 9)
		{
		StaticVariables.IsGateOpen = false;
		}
		Buttons.SetActive(true);
		Carcontrol.SetActive(true);
		accel.SetActive(true);
		Player.SetActive(false);
		CarCam.SetActive(true);
		PlayerCam.SetActive(false);
		ParkingArea.SetActive(true);

	}

	// Update is called once per frame
	void Update () 
	{
		car = GameObject.FindWithTag("car");
		// Disabling the agent, by boarding or suspension, pauses the patrol. i is kept, so the
		// patrol resumes at the same waypoint.
		if( mNavMeshAgent.enabled)
		{
				//Check the distance between destination and current position.
				dist = Vector3.Distance(targets.transform.GetChild(i).transform.position, transform.position);
				//Assign the next position as destination.
				mNavMeshAgent.destination = targets.transform.GetChild(i).transform.position;
				
				//Assign the next position as destination when distance is close enough to current target.
				if (dist < 2.0f)
				{
						// Let's decide to go for next point and make sure its not exceed total count.
						i++;
						
						// Within 2 units the next child becomes the target, wrapping after the
						// last. With 3 children the order is 0, 1, 2, 0.
						if (i < targets.transform.childCount)
						{
								// yes, go ahead.
								mNavMeshAgent.destination = targets.transform.GetChild(i).transform.position;
						}
						
						// Arrivied or passed the last points. Let's go back to initial point.
						if (i == targets.transform.childCount)
						{
								Debug.Log("NAVIGATION FINISHED. RESET.");
								
								// Reset the counter.
								i = 0;
								// Assign the first target as destination.
								mNavMeshAgent.destination = targets.transform.GetChild(i).transform.position;
						}
				}
		}
	}
	public void PoliceCarAgentSuspension()
	{
		Debug.Log("in police car agent suspension");
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		mNavMeshAgent.enabled = false;
		// Held still for 2 seconds with gravity on. Speed and acceleration are then restored to
		// 10, whatever they were before.
		mNavMeshAgent.speed = 0;
		mNavMeshAgent.acceleration = 0;
		StartCoroutine(Wait());
	}
	
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2.0f);
		mNavMeshAgent.enabled = true;
		mNavMeshAgent.speed = 10;
		mNavMeshAgent.acceleration =10;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
	}
}
