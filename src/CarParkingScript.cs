/*
 * Runs the car phase of each mission. Start sets the objective text from
 * StaticVariables.LevelCount, and the car's trigger contacts decide what happens next. A "Point"
 * trigger stops the car, hides the point and pauses time behind the objective screen. PointFunc
 * then hides that screen, sets CharaterCheck so CharacterMoveTowordCar walks the character to the
 * car, and shows the level's indicator. A "CarDrop" trigger stops the car, hides the on-screen
 * driving controls and raises LevelCompCount. A "PoliceArea" trigger shows the busted image and
 * loads the fail scene after a delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarParkingScript : MonoBehaviour {
	
	public GameObject Buttons;
	
	public GameObject AnimCamera;
	public GameObject CarCamera;	
	public GameObject accel;
	
	public GameObject Prisoner;
	
	public GameObject steering;
	public GameObject BustedImage;
	public GameObject CarControl;
	
	public GameObject objeScreen;
	/// <summary>
	/// Indexed per level: 4→0, 9→1, 5→2, 8→3, 1→4, 2→5, 3→6. The array needs at least seven
	/// entries.
	/// </summary>
	public GameObject[] Indicator;
	
	bool Check;
	private static CarParkingScript instance;
	
	public Text Obj2Text;
	
	private CharacterMoveTowordCar Move;
	
	private Collider other;
	
	/// <summary>
	/// Finds the object tagged "car" on first access and caches it for later calls.
	/// </summary>
	public static CarParkingScript Instance
    {
		get
        {
			if(instance == null)
            {
				instance = GameObject.FindWithTag("car").GetComponent<CarParkingScript>();
			}
			return instance;
		}
	}
	
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ( )
	{
		Move = FindObjectOfType<CharacterMoveTowordCar>();
		
		// Only levels 1 to 10 have a text. Any other LevelCount leaves Obj2Text as it was set in
		// the scene.
		if(StaticVariables.LevelCount == 1)
		{
			Obj2Text.text = "Now Pick your Partner and take to save place";
		}
		
		if(StaticVariables.LevelCount == 2)
		{
			Obj2Text.text = "kidnap a person and take to your place";
		}
		
		if(StaticVariables.LevelCount == 3)
		{
			Obj2Text.text = "kidnap a drug dealer and take to your place";
		}
		
		if(StaticVariables.LevelCount == 4)
		{
			Obj2Text.text = "Go, pick the gun & kill 2 of your's enemies ";
		}
		
		if(StaticVariables.LevelCount == 5)
		{
			Obj2Text.text = "Now pick a parcel before time ";
		}
		
		if(StaticVariables.LevelCount == 6)
		{
			Obj2Text.text = "Go & Hide yourself , police is chasing you. ";
		}
		
		if(StaticVariables.LevelCount == 7)
		{
			Obj2Text.text = "Now Kill the Prisoners";
		}
		
		if(StaticVariables.LevelCount == 8)
		{
			Obj2Text.text = "Now Pick the Bomb and plant in the Bus of other gang's ";
		}
		
		if(StaticVariables.LevelCount == 9)
		{
			Obj2Text.text = "Now kill your enemies at Specific Point. ";
		}
		
		if(StaticVariables.LevelCount == 10)
		{
			Obj2Text.text = "Now Pick your Partner and take him to the safe place,espace from police ";
		}
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='Col'>
	/// Col.
	/// </param>
	void OnTriggerEnter(Collider Col)
	{
		if(Col.gameObject.tag=="Point")
		{
			gameObject.GetComponent<VehicleControl>().enabled = false;
			// Disabling VehicleControl and making the body kinematic stop both input and physics,
			// so the car halts in place.
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			gameObject.GetComponent<AudioSource>().enabled = false;

			Col.gameObject.SetActive(false);
			// A time scale of 0 freezes scaled-time motion and delayed Invokes until something
			// sets it back.
			Time.timeScale = 0;
			objeScreen.SetActive(true);			
		}
		
		if(Col.gameObject.tag == "CarDrop")
		{
			if(StaticVariables.LevelCount == 9)
			{
				Indicator[1].SetActive(true);
			}
			
			print ("LevelSuccess");

			gameObject.GetComponent<VehicleControl>().enabled = false;
			gameObject.GetComponent<AudioSource>().enabled = false;
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			
			Col.gameObject.SetActive(false);
			Buttons.SetActive(false);
			accel.SetActive(false);
			steering.SetActive(false);
			// The two increments below together give 2 for level 1 (it passes both tests), 1 for
			// levels 2, 3, 4, 5, 6, 7 and 10, and 0 for levels 8 and 9.
			if(StaticVariables.LevelCount != 9 && StaticVariables.LevelCount != 8 && StaticVariables.LevelCount != 2 && StaticVariables.LevelCount != 6 && StaticVariables.LevelCount != 10)
			{
				StaticVariables.LevelCompCount++;
			}
			
			
			// Levels 8, 9, 2 and 3 also hide CarControl.
			if(StaticVariables.LevelCount == 9 || StaticVariables.LevelCount == 8 ||StaticVariables.LevelCount == 2 || StaticVariables.LevelCount == 3)
			{
				accel.SetActive(false);
				CarControl.SetActive(false);
				
			}
			if(StaticVariables.LevelCount == 2 || StaticVariables.LevelCount == 6|| StaticVariables.LevelCount == 10|| StaticVariables.LevelCount == 1)
			{
				StaticVariables.LevelCompCount++;
			}
		}
		
		if(Col.gameObject.tag=="PoliceArea")
		{
			BustedImage.SetActive(true);
			// Invoke runs on scaled time, so FailFunc fires one second of game time later.
			Invoke("FailFunc",1);	
		}
	}
	
	private void FailFunc()
	{
        Application.LoadLevel("ObjectiveFail");
    }
	
	/// <summary>
	/// Sets CharaterCheck, which starts the walk in CharacterMoveTowordCar. It always hides the
	/// accelerator, steering and CarControl. Levels 6 and 9 get no extra object here.
	/// </summary>
	public void PointFunc()
	{
		StaticVariables.CharaterCheck = true;
		objeScreen.SetActive(false);
		print("test");
		
		if(StaticVariables.LevelCount == 4)
		{
			Indicator[0].SetActive(true);
		}
		
		if(StaticVariables.LevelCount == 7)
		{
			Prisoner.SetActive(true);
		}
		
		if(StaticVariables.LevelCount == 5)
		{
			Indicator[2].SetActive(true);
		}
		
		if(StaticVariables.LevelCount == 1)
		{
			Indicator[4].SetActive(true);
        }
				
        if (StaticVariables.LevelCount == 8)
        {
            Indicator[3].SetActive(true);
        }
		
		if(StaticVariables.LevelCount == 2)
		{
			Indicator[5].SetActive(true);
		}
		
		if(StaticVariables.LevelCount == 3)
		{
			Indicator[6].SetActive(true);
		}
        accel.SetActive(false);
        CarControl.SetActive(false);
		
		// Level 10 switches from the car camera to the animation camera and sets AnimCheck.
		if(StaticVariables.LevelCount == 10)
		{
			Buttons.SetActive(false);			
			StaticVariables.AnimCheck = true;
			CarCamera.SetActive(false);
			AnimCamera.SetActive(true);
			Check = true;
		}
		steering.SetActive(false);
	}
}
