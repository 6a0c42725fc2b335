/*
 * Walks a character to the car and hands control over to driving. While CharaterCheck is true,
 * Update turns the character toward the car and moves it forward. On touching the car,
 * OnCollisionEnter clears CharaterCheck, stops the character and stores the collision. Half a
 * second later CharFunc hides the character and player, switches to the car camera, and re-enables
 * the vehicle and the parking area. While DropCheck is true the character walks forward again and
 * queues one delayed LevelCompCount increment.
 */
using UnityEngine;

public class CharacterMoveTowordCar : MonoBehaviour 
{
	public GameObject car;
	public GameObject ParkingArea;
	
	public GameObject Carcontrol;
	public GameObject Buttons;
	public GameObject FireButton;
	public GameObject ZoomButton;
	
	public GameObject accel;
	
	public GameObject steering;
	
	public GameObject Player;
	public GameObject PlayerCam;
	public GameObject CarCam;
	public bool Check;

    void Start ()
	{
	}
	
	public Collision Other;

	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// Searched again every frame, replacing any value assigned in the inspector.
		car = GameObject.FindWithTag("car");
		if( StaticVariables.CharaterCheck == true)
		{
			gameObject.animation.Stop("Idle_Combat_Neck");
			gameObject.GetComponent<Rigidbody>().isKinematic = false;
			gameObject.GetComponent<Rigidbody>().useGravity = false;
			gameObject.animation.Play( "Walk" );
			// The speed is 2 units per second of scaled time. At 60 fps that is about 0.033 units
			// per frame.
			transform.Translate( Vector3.forward * (Time.deltaTime * 2.0f) );
			transform.LookAt(car.transform);
			ZoomButton.SetActive(false);
			
			if(gameObject.animation.IsPlaying("Walk"))
			{
				Buttons.SetActive(false);
			}
		}
		
		// While DropCheck stays true the character walks on; Check lets the count be queued only
		// once, so LevelCompCount goes up once, a second later.
		if(StaticVariables.DropCheck)
		{
			transform.Translate( Vector3.forward * (Time.deltaTime * 2.0f) );
			if(!Check)
			{
				Check = true;
				Invoke ("LevelCompFunc",1);
			}
		}
	}
	
	private void LevelCompFunc()
	{
		StaticVariables.LevelCompCount++;
	}

	/// <summary>
	/// Raises the collision enter event.
	/// </summary>
	/// <param name='Col'>
	/// Col.
	/// </param>
	void OnCollisionEnter(Collision Col)
	{
		print("Check"+StaticVariables.CharaterCheck);
		
		if(Col.gameObject.tag == "car" && StaticVariables.CharaterCheck == true)
		{
			print ("Char Collide");
			StaticVariables.CharaterCheck  = false;
			gameObject.animation.Play("Idle_Combat_Neck");
			gameObject.animation.Stop("Walk");
			Col.gameObject.GetComponent<AudioSource>().enabled = true;
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			
			// CharFunc later reads Other, which is assigned below. This works because Invoke runs
			// only after this method returns.
			Invoke("CharFunc",0.5f);
            StaticVariables.IsGateOpen = true;
			// The car needs at least two children. Child 1 is hidden while the character boards
			// and is shown again at the end of CharFunc.
			Col.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			Other = Col;
		}
	}
	
	private void CharFunc()
	{		
		print ("ButtonBool"+StaticVariables.IsButton);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		
		gameObject.SetActive(false);
		StaticVariables.ArrowCheck = true;

        // The gate stays open only on level 9.
        if (StaticVariables.LevelCount != 9)
        {
            StaticVariables.IsGateOpen = false;
        }

		Buttons.SetActive(true);
		Carcontrol.SetActive(true); 		
		accel.SetActive(true);

		Player.SetActive(false);
		CarCam.SetActive(true);
		PlayerCam.SetActive(false);
		Other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		Other.gameObject.GetComponent<VehicleControl>().enabled = true;		
		ParkingArea.SetActive(true);	
		Other.gameObject.transform.GetChild(1).gameObject.SetActive(true);
	}
}
