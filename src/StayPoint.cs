/*
 * Reacts to the player's triggers and collisions, dispatching on object tags and
 * StaticVariables.LevelCount. Qualifying events increment the shared LevelCompCount or load
 * ObjectiveFail. In level 1, touching a Char stores the collision in other2, and arrestFunc sets
 * Check2, after which Update walks that character and the player toward the car each frame. In
 * level 8, touching the bus shows BombButton, and BombFunc, wait and Wait2 chain by Invoke to
 * detonate the bus and later count completion.
 */
using UnityEngine;

public class StayPoint : MonoBehaviour {
	static StayPoint instance;
	public  bool Check2;
	public bool LevelComCheck;
	public bool BoomButtonCheck;  // Bomb Boolean
	public GameObject Parcel;
	public GameObject Car;
	public GameObject JoyStick;
	public GameObject ZoomButton;
	public GameObject GateButton;
	public GameObject Person;
	public GameObject Bus;
	public GameObject BombButton; 
	public GameObject Button;
	public GameObject JoyeStick;
	public GameObject PlayerCamera;
	public GameObject AnimCamera;
	public GameObject BlastArea;
	public bool Check = false;
	public Collision Other;
	Collision other2;
	
	
	// Use this for initialization
	void Start () 
	{
		Check = false;
		Check2 =  false;
		LevelComCheck = false;
		BoomButtonCheck = false;
	}
	/// <summary>
	/// Caches the StayPoint found on the object named PlayerCharacter on first access, then returns
	/// that cached one.
	/// </summary>
	public static StayPoint Instance   
	{
	    get
		{
			if(instance == null){    
				instance = GameObject.Find("PlayerCharacter").GetComponent<StayPoint>();
			}
			return instance;
		}  
	}
	// Update is called once per frame
	void Update () 
	{
		// Car is looked up by tag every frame, replacing any Inspector value, because the Check2
		// block below turns both figures toward it.
		Car = GameObject.FindWithTag("car");  // car
		print("Check"+StaticVariables.FireCheck);
		if(StaticVariables.LevelCount == 5)
		{
			// Making the parcel a trigger in level 5 lets OnTriggerEnter's Parcel branch fire on
			// contact.
			if( StaticVariables.FireCheck)
			{
			Parcel.GetComponent<BoxCollider>().isTrigger = true;
			}
		}
		// Check2 is set only by arrestFunc, after other2 is assigned. Each frame the character is
		// snapped to the player's second child, both move forward at 1 unit per second and face
		// the car, and player speed is held at 0.5.
		if(Check2)   // Level 1 Condition
		{
			other2.transform.position = transform.GetChild(1).transform.position;
			other2.transform.Translate(Vector3.forward*Time.deltaTime);
			other2.transform.LookAt(Car.transform);
			transform.Translate(Vector3.forward*Time.deltaTime);
			transform.LookAt(Car.transform);
			gameObject.GetComponent<TPSA_PlayerController>().CurrentSpeed = 0.5f;
		}
	}
	void OnTriggerEnter(Collider Col)
	{
		if(Col.gameObject.tag == "Parcel")  // Level 1 Condition
		{
			// Disabling the parcel keeps it from counting a second time.
			Col.gameObject.SetActive(false);
			StaticVariables.LevelCompCount ++;
		}
		if(Col.gameObject.tag == "Drop" && StaticVariables.Check == false) // Level - 2 Condition
		{
			StaticVariables.LevelCompCount ++;
		}
		if(StaticVariables.LevelCount == 8)   //Level 8 Condition
		{
			if(Col.gameObject.tag == "Cube")
			{
				Col.gameObject.SetActive(false);
				Bus.SetActive(true);

			}
		}	
		if(Col.gameObject.tag == "GunAK47")   //Level 10 Condition
		{
			
			Col.gameObject.SetActive(false);
			WeaponScript.Instance.HoldWeapon[1].GetComponent<TPSA_PickObject>().setWeaponOn();
			StaticVariables.WeaponID = 2;
			ZoomButton.SetActive(true);
			StaticVariables.FirButtonCheck = true;
			Person.SetActive(true);
		}
		if(Col.gameObject.tag == "PoliceArea")
		{
			Application.LoadLevel("ObjectiveFail");
		}
	}
	void OnTriggerStay(Collider Col)
	{
		if(Col.gameObject.tag == "Bus" && BoomButtonCheck == false)   //Level 8 Condition.
		{
			BombButton.SetActive(true);
		}
		// LevelComCheck stops Wait2 from counting the level, and LevelFail loads ObjectiveFail
		// after 2 seconds.
		if(Col.gameObject.tag == "BusBlast")
		{
			Invoke("LevelFail",2);
			gameObject.GetComponent<TPSA_PlayerController>().Die();
			LevelComCheck = true;
		}
	}
	void OnTriggerExit(Collider Col)
	{
		if(Col.gameObject.tag == "Bus")
		{
			BombButton.SetActive(false);
			print ("TriggerEnter");
		}
	}
	void OnCollisionEnter(Collision Col)
	{
		if(Col.gameObject.tag == "Solider")     // Level - 1
		{
			Application.LoadLevel("ObjectiveFail");     // Level - 1
		}
		if(Col.gameObject.tag == "Char")		//Level 10 
		{
			StaticVariables.CharaterCheck = true;
			Col.gameObject.GetComponent<CharacterMoveTowordCar>().enabled = true;
			Col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			Col.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			// On every level except 3, the character's NavMeshAgent and the player camera are
			// switched off.
			if(StaticVariables.LevelCount != 3)
			{
			Col.gameObject.GetComponent<NavMeshAgent>().enabled = false;
			PlayerCamera.SetActive(false);
			}
			other2 = Col;
			// A zero-delay Invoke defers arrestFunc rather than calling it inline; other2 is
			// assigned first because arrestFunc and Update read it.
			Invoke("arrestFunc",0f);
			

		}
		// Cubes count toward completion only outside level 8 and only once StaticVariables.Check
		// is true; in level 8, cubes are handled by OnTriggerEnter instead.
		if(StaticVariables.LevelCount != 8)
		{
			if(Col.gameObject.tag == "Cube")
			{
				if(StaticVariables.Check)
				{
					Col.gameObject.SetActive(false);
					StaticVariables.LevelCompCount ++;
				}
			}
		}

	}
	void OnCollisionStay(Collision Col)
	{
		if(Col.gameObject.tag == "Bus")      // Level 8
		{
			if(BoomButtonCheck == false)
			{
				BombButton.SetActive(true);
			}
		}
		// While touching the car, Check stays true and Other holds the latest contact;
		// OnCollisionExit clears Check and hides GateButton.
		if(Col.gameObject.tag == "car")      // Level 10
		{
			Check = true;
			Other = Col;
			Col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}

	}
	void OnCollisionExit(Collision Col)
	{
		if(Col.gameObject.tag == "car")      // Level 10
		{
			Check = false;
			GateButton.SetActive(false);
		}
	}
	public void arrestFunc()      // Level 1
	{
		other2.gameObject.animation.Play("Walk");
		Check2 = true;
		WeaponScript.Instance.HoldWeapon[0].GetComponent<TPSA_PickObject>().setWeaponOn();
		JoyStick.SetActive(false);
	}
	void LevelFail()   // Level 8
	{
		Application.LoadLevel("ObjectiveFail");
	}
	/// <summary>
	/// BoomButtonCheck stops the Bus handlers from reshowing the button. The bomb (bus child 0) is
	/// moved to the player's third child and bus child 1 starts blinking, and wait runs 6 seconds
	/// later.
	/// </summary>
	public void BombFunc()    //Level 8 
	{
		BoomButtonCheck = true;
		BombButton.SetActive(false);
		Bus.transform.GetChild(0).gameObject.SetActive(true);
		Bus.transform.GetChild(1).gameObject.GetComponent<BlinkerScript>().enabled = true;
		Bus.transform.GetChild(0).gameObject.transform.position = gameObject.transform.GetChild(2).gameObject.transform.position;
		Invoke("wait",6);
	}
	/// <summary>
	/// Stops the blinker and hides the bomb, then makes the bus dynamic, tips it 90 degrees on z
	/// and pushes it mostly upward. It switches to the animation camera and schedules Wait2, 12
	/// seconds after planting.
	/// </summary>
	void wait()
	{
		Bus.transform.GetChild(1).gameObject.GetComponent<BlinkerScript>().enabled = false;
		Bus.transform.GetChild(0).gameObject.SetActive(false);
		Rigidbody busBody = Bus.transform.GetComponentInParent<Rigidbody>();
		Bus.GetComponent<Rigidbody>().isKinematic = false;
		Bus.transform.rotation = Quaternion.Euler(Bus.transform.eulerAngles.x, Bus.transform.eulerAngles.y, -90);
		busBody.mass = 300;
		busBody.AddForce(transform.forward*100);
		busBody.AddForce(transform.up*100000);
		BlastArea.SetActive(true);
		print("BOmbBlast");
		PlayerCamera.SetActive(false);
		Bus.transform.GetChild(2).gameObject.SetActive(true);
		AnimCamera.SetActive(true);
		StaticVariables.AnimCheck = true;
		Button.SetActive(false);
		JoyeStick.SetActive(false);
		Invoke("Wait2",6);
	}
	void Wait2()   // Level 8
	{
		// Completion counts only if the player did not die in BusBlast meanwhile.
		if(!LevelComCheck)
		{
			StaticVariables.LevelCompCount ++;
		}
	}
	
}
