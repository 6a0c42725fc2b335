/*
 * Runs the gameplay scene for one level. Start activates the car chosen by
 * StaticVariables.AnimalD, places it at a Pos spawn point for some levels, shows the objective
 * panel and calls InitializeLevel to set the level's objective object, text and time limit. Update
 * then counts the time down, freezes play while a menu panel is open, and loads ObjectiveFail when
 * time runs out. Once StaticVariables.LevelCompCount reaches the level's target, Update raises the
 * saved UnlockedLevels and schedules WaitFunc, which loads ObjectiveSuccess. The public handlers
 * let the player choose a control scheme, pause, restart, and switch between walking and driving
 * the car held by StayPoint.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour {
	/// <summary>
	/// Seconds left in the level. InitializeLevel sets it, Update lowers it each frame, and it is
	/// clamped at 0.
	/// </summary>
	private float targetTime ;
	/// <summary>
	/// One entry per level at index LevelCount - 1. Its Length also caps how far UnlockedLevels can
	/// be raised.
	/// </summary>
	public GameObject[] Objectives;
	public GameObject[] Cars;
	/// <summary>
	/// Lets the time-out scene load be requested only once, even though the expired-time test stays
	/// true on later frames.
	/// </summary>
	private bool oneTime= true;
	public GameObject Buttons;
	public GameObject Prisonar;

	void Start () {
		AdNetwork.LoadInterstitail();
		// Seeds the save so that level 1 is always unlocked on a first run.
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels", 1);
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// AnimalD values 1 to 4 pick Cars[AnimalD - 1] and hide the other three. Any other value
		// leaves all four as the scene set them. Levels 3 and 5 spawn the car at Pos[1] and level
		// 6 at Pos[5], the same points InitializeLevel uses.
		if(StaticVariables.AnimalD == 1)
		{
			Cars[0].SetActive(true);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);

			if(StaticVariables.LevelCount == 6)
			{
				Cars[0].transform.position = Pos[5].transform.position;
				Cars[0].transform.rotation = Pos[5].transform.rotation;
			}
			if(StaticVariables.LevelCount == 5)
			{
				Cars[0].transform.position = Pos[1].transform.position;
				Cars[0].transform.rotation = Pos[1].transform.rotation;
			}
			if(StaticVariables.LevelCount == 3)
			{
				Cars[0].transform.position = Pos[1].transform.position;
				Cars[0].transform.rotation = Pos[1].transform.rotation;
			}
		}
		
		if(StaticVariables.AnimalD == 2)
		{
			Cars[0].SetActive(false);
			Cars[1].SetActive(true);
			Cars[2].SetActive(false);
			Cars[3].SetActive(false);

			if(StaticVariables.LevelCount == 6)
			{
				Cars[1].transform.position = Pos[5].transform.position;
				Cars[1].transform.rotation = Pos[5].transform.rotation;
			}
			if(StaticVariables.LevelCount == 5)
			{
				Cars[1].transform.position = Pos[1].transform.position;
				Cars[1].transform.rotation = Pos[1].transform.rotation;
			}
			if(StaticVariables.LevelCount == 3)
			{
				Cars[1].transform.position = Pos[1].transform.position;
				Cars[1].transform.rotation = Pos[1].transform.rotation;
			}
		}
		if(StaticVariables.AnimalD == 3)
		{
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(true);
			Cars[3].SetActive(false);

			if(StaticVariables.LevelCount == 6)
			{
				Cars[2].transform.position = Pos[5].transform.position;
				Cars[2].transform.rotation = Pos[5].transform.rotation;
			}
			if(StaticVariables.LevelCount == 5)
			{
				Cars[2].transform.position = Pos[1].transform.position;
				Cars[2].transform.rotation = Pos[1].transform.rotation;
			}
			if(StaticVariables.LevelCount == 3)
			{
				Cars[2].transform.position = Pos[1].transform.position;
				Cars[2].transform.rotation = Pos[1].transform.rotation;
			}
		}

		
		if(StaticVariables.AnimalD == 4)
		{
			Cars[0].SetActive(false);
			Cars[1].SetActive(false);
			Cars[2].SetActive(false);
			Cars[3].SetActive(true);

			if(StaticVariables.LevelCount == 6)
			{
				Cars[3].transform.position = Pos[5].transform.position;
				Cars[3].transform.rotation = Pos[5].transform.rotation;
			}
			if(StaticVariables.LevelCount == 5)
			{
				Cars[3].transform.position = Pos[1].transform.position;
				Cars[3].transform.rotation = Pos[1].transform.rotation;
			}
			if(StaticVariables.LevelCount == 3)
			{
				Cars[3].transform.position = Pos[1].transform.position;
				Cars[3].transform.rotation = Pos[1].transform.rotation;
			}
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StaticVariables.reset ();
		Objective.SetActive (true);
		Time.timeScale = 1;
		// InitializeLevel moves Car, which at this moment still holds the Inspector value. Update
		// only starts refilling it from the "car" tag after Start.
		InitializeLevel();
		
	}
	#region FOR CONTROLLING BUTTON ON SCREEN , PAUSE, AND RESUME
	public void ControlPressed()
	{
		ControlSelection.SetActive(true);
		Steering.SetActive(false);
	}

	#endregion


	
	public GameObject CarGate, Steering, ControlButton, Car , DriveCar , Player;

	
	public GameObject CarCamera , Aceel, MapCamera,  ControlSelection, PauseScreen, ButtonControl, ZoomButton , CarControl;
	public GameObject PlayerHealth , BgHealth, Health;
	
	
	
	public GameObject Objective,PlayerCam, JoyeStick;
	
	
	public GameObject FireButton;
	
	public GameObject[] Pos;
	
	public Text TimeText;
	
	public Text ObjText;
	
	public GameObject CarRepairButton;
	void Update () {
		// Refreshed every frame, so RepearCarFunc acts on whichever tagged car is active. It is
		// null if none is.
		Car = GameObject.FindWithTag("car");		

		// The gate (enter/exit car) button shows only while StayPoint reports Check and no
		// animation is flagged. It hides as soon as Check is false.
		if (StayPoint.Instance.Check && !StaticVariables.AnimCheck)
		{
			CarGate.SetActive(true);
			Buttons.SetActive(true);
		}
		if (!StayPoint.Instance.Check)
		{
			CarGate.SetActive(false);
		}
	
		// Time.deltaTime follows Time.timeScale, so the countdown stops while a panel sets the
		// scale to 0.
		targetTime -= Time.deltaTime;

		// update the label each frame:
		TimeText.text = ToHourseMinutesSeconds(targetTime);
		
		// While the pause, objective or control-selection panel is open, play is frozen and the
		// on-screen buttons are hidden. The else-if test is true whenever this one is false, so it
		// acts as a plain else and restores the buttons and normal speed.
		if(PauseScreen.activeInHierarchy || Objective.activeInHierarchy || ControlSelection.activeInHierarchy)
		{
			if(!StaticVariables.AnimCheck)
			{
				Buttons.SetActive(false);
				Time.timeScale = 0;
			}
		}
		else if(!PauseScreen.activeInHierarchy || !Objective.activeInHierarchy || ControlSelection.activeInHierarchy)
		{
			if(!StaticVariables.AnimCheck)
			{
				Buttons.SetActive(true);
				Time.timeScale = 1;
			}
		}
		
		// Keeps the label at "00:00" instead of going negative.
		if (targetTime <= 0.0f)
		{
			//time is over
			targetTime = 0.0f;
		}
		if (targetTime <= 0.0f && oneTime)
		{
			//time is over
			oneTime = false;
			Application.LoadLevel("ObjectiveFail");
		}

		// Levels 1, 2, 3, 5, 6 and 8 need one completion, levels 4 and 7 need two, level 9 needs
		// four and level 10 needs one. Example: SelectedLevel 3, UnlockedLevels 3 and 10
		// Objectives give nextLevel 4, which is saved. SelectedLevel 10 gives 11, which is more
		// than 10, so nothing changes.
		if(StaticVariables.LevelCount == 3 || StaticVariables.LevelCount == 1 || StaticVariables.LevelCount == 2  || StaticVariables.LevelCount == 8 || StaticVariables.LevelCount == 5 || StaticVariables.LevelCount == 6)
		{
			if(StaticVariables.LevelCompCount >= 1 )
			{
				int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
				int highestLevel = PlayerPrefs.GetInt("UnlockedLevels");	
				if (nextLevel <= Objectives.Length && highestLevel < nextLevel) 
				{
					PlayerPrefs.SetInt("UnlockedLevels", nextLevel);
				}
				// Invoke runs on scaled time, so an open panel (scale 0) holds the delay. The
				// count stays at or above the target, so this block runs on every later frame and
				// schedules another WaitFunc each time until the scene changes.
				Invoke(	"WaitFunc", 3.0f);
				print ("LELELPrefs" + PlayerPrefs.GetInt(StaticVariables.LevelString));
			}
			
		}

		//TowLEVEL OBJECTIVE
		if(StaticVariables.LevelCount == 4 && StaticVariables.LevelCompCount >= 2)
		{
			int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
			int highestLevel = PlayerPrefs.GetInt("UnlockedLevels");	
			if (nextLevel <= Objectives.Length && highestLevel < nextLevel) 
			{
				PlayerPrefs.SetInt("UnlockedLevels", nextLevel);
			}
			Invoke("WaitFunc", 3.0f);
		}
		if(StaticVariables.LevelCount == 7 && StaticVariables.LevelCompCount >= 2)
		{
			int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
			int highestLevel = PlayerPrefs.GetInt("UnlockedLevels");	
			if (nextLevel <= Objectives.Length && highestLevel < nextLevel) 
			{
				PlayerPrefs.SetInt("UnlockedLevels", nextLevel);
			}
			Invoke("WaitFunc", 3.0f);
		}
		if(StaticVariables.LevelCount == 9 && StaticVariables.LevelCompCount >= 4)
		{
			// Levels 9 and 10 wait 1.5 seconds rather than 3.
			Invoke("WaitFunc", 1.5f);
			int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
			int highestLevel = PlayerPrefs.GetInt("UnlockedLevels");	
			if (nextLevel <= Objectives.Length && highestLevel < nextLevel) 
			{
				PlayerPrefs.SetInt("UnlockedLevels", nextLevel);
			}
		}
		if(StaticVariables.LevelCount == 10 && StaticVariables.LevelCompCount >= 1)
		{
			Invoke("WaitFunc", 1.5f);
			int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
			int highestLevel = PlayerPrefs.GetInt("UnlockedLevels");	
			if (nextLevel <= Objectives.Length && highestLevel < nextLevel) 
			{
				PlayerPrefs.SetInt("UnlockedLevels", nextLevel);
			}
		}
	}
	
	/// <summary>
	/// Activates only Objectives[LevelCount - 1]; for example, LevelCount 4 shows Objectives[3]. A
	/// LevelCount outside 1..Length hides them all and sets no text or time, which leaves
	/// targetTime at 0.
	/// </summary>
	void InitializeLevel(){
		for(int i=0; i<Objectives.Length; i++) {
			if(i == (StaticVariables.LevelCount - 1)) {
				Objectives[i].SetActive(true);
			} else {
				Objectives[i].SetActive(false);
			}
		}
		if(StaticVariables.LevelCount == 1) 
		{
			ObjText.text = "Go,Drive the car at specific point";
			// Limits are in seconds; 300 shows as "05:00".
			targetTime = 300;
		}
		
		if(StaticVariables.LevelCount == 2) 
		{
			ObjText.text = "Drive the car at the specific point";
			Objective.SetActive(true);
			targetTime = 350;
		}

		if(StaticVariables.LevelCount == 3) 
		{
			// Levels 3, 5 and 6 move both the player and the car to fixed Pos spawn points, each
			// with its matching rotation.
			Player.transform.position = Pos[0].transform.position;
			Car.transform.position = Pos[1].transform.position;
			Player.transform.rotation = Pos[0].transform.rotation;
			Car.transform.rotation = Pos[1].transform.rotation;
			ObjText.text = "Drive the car at specific point";
			targetTime = 200;
		}	
		
		if(StaticVariables.LevelCount == 4)
		{
			ObjText.text = "Drive the car at specific point.";
			
			targetTime = 250;
			
		}
		
		if(StaticVariables.LevelCount == 5) 
		{
			Player.transform.position = Pos[0].transform.position;
			Car.transform.position = Pos[1].transform.position;
			Player.transform.rotation = Pos[0].transform.rotation;
			Car.transform.rotation = Pos[1].transform.rotation;
			ObjText.text = "Drive car  escape from the police";
			// Levels 5 and 7 hide the player's second child object.
			Player.transform.GetChild(1).gameObject.SetActive(false);
			
			targetTime = 120;
		}
		
		if(StaticVariables.LevelCount == 6) 
		{
			Player.transform.position = Pos[4].transform.position;
			Car.transform.position = Pos[5].transform.position;
			Player.transform.rotation = Pos[4].transform.rotation;
			Car.transform.rotation =Pos[5].transform.rotation;
			ObjText.text = "Go & Hide yourself , police is chasing you";
			targetTime = 180;
		}
		if(StaticVariables.LevelCount == 7) 
		{
			ObjText.text = "You have contract to kill 2 Prisoners";

			Player.transform.GetChild(1).gameObject.SetActive(false);
			targetTime = 200;
		}
		
		if(StaticVariables.LevelCount == 8) 
		{
			ObjText.text = "GO specific point and pick Bomb";
			targetTime = 200;
		}
		
		if(StaticVariables.LevelCount == 9) 
		{
			ObjText.text = "pick your partner Specific Place";
			targetTime = 200;
		}
		if(StaticVariables.LevelCount == 10) 
		{
			ObjText.text = "Go Near to Jail and escaped you partner";
			targetTime = 300;
		}
		
		
		
	}
	

	/// <summary>
	/// Picks steering-wheel control. It resumes time, shows Steering, clears IsButton and closes
	/// the selection panel. IsTilt is left as it was.
	/// </summary>
	public void StringFunc()
	{
		Time.timeScale = 1;
		StaticVariables.isObjective = true;
		ButtonControl.SetActive(false);
		Steering.SetActive(true);
		StaticVariables.IsButton = false;
		ControlSelection.SetActive(false);
	}

	/// <summary>
	/// Picks tilt control. It hides both on-screen control sets and sets IsTilt, leaving IsButton
	/// unchanged.
	/// </summary>
	public void TiltFunc()
	{
		StaticVariables.isObjective = false;
		Time.timeScale = 1;
		Steering.SetActive(false);
		ButtonControl.SetActive(false);
		StaticVariables.IsTilt = true;
		ControlSelection.SetActive(false);
	}

	/// <summary>
	/// Picks button control. It shows ButtonControl and sets IsButton, leaving IsTilt unchanged.
	/// </summary>
	public void ButtonFunc()
	{
		Steering.SetActive(false);
		Time.timeScale = 1;
		StaticVariables.isObjective = false;
		StaticVariables.IsButton = true;
		ControlSelection.SetActive(false);
		ButtonControl.SetActive(true);
	}
	

	
	
	
	/// <summary>
	/// Each press flips IsGateOpen. Open means the player enters the car held by
	/// StayPoint.Instance.Other: its audio, physics and VehicleControl are switched on, the car
	/// camera and controls appear, and the player and joystick are hidden. Closed reverses this.
	/// </summary>
	public void CarGateButtonFunc()
	{
		FireButton.SetActive(false);
		ZoomButton.SetActive(false);

		StaticVariables.IsGateOpen =! StaticVariables.IsGateOpen;
		if(StaticVariables.IsGateOpen)
		{
			StayPoint.Instance.Other.gameObject.GetComponent<AudioSource>().enabled = true;
			Aceel.SetActive(true);
			FireButton.SetActive(false);
			ZoomButton.SetActive(false);
			Player.SetActive(false);
			CarRepairButton.SetActive(true);
			
			CarControl.SetActive(true);
			
			PlayerCam.SetActive(false);
			JoyeStick.SetActive(false);
			
			CarCamera.SetActive(true);
			StayPoint.Instance.Other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			StayPoint.Instance.Other.gameObject.GetComponent<VehicleControl>().enabled= true;
		}
		else if(!StaticVariables.IsGateOpen) 
		{
			// The player reappears at the car's third child (GetChild(2)), so the car needs at
			// least three children. Fire and Zoom come back only if FirButtonCheck is set.
			Player.transform.position =  StayPoint.Instance.Other.gameObject.transform.GetChild(2).position;
			Aceel.SetActive(false);
			Player.SetActive(true);
			if(StaticVariables.FirButtonCheck)
			{
				FireButton.SetActive(true);
				ZoomButton.SetActive(true);
			}
			CarRepairButton.SetActive(false);
			CarControl.SetActive(false);
			PlayerCam.SetActive(true);
			JoyeStick.SetActive(true);
			CarCamera.SetActive(false);
			// A kinematic Rigidbody with VehicleControl disabled stops the parked car from moving
			// under physics or input.
			StayPoint.Instance.Other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			StayPoint.Instance.Other.gameObject.GetComponent<VehicleControl>().enabled= false;

		}
	}

	/// <summary>
	/// GetInt returns 0 when "PurchaseCar" is missing, so the first reward stores 4000.
	/// </summary>
	private void WaitFunc()
	{
		Application.LoadLevel("ObjectiveSuccess");
		PlayerPrefs.SetInt("PurchaseCar",PlayerPrefs.GetInt("PurchaseCar") + 4000);
	}
	
	
	/// <summary>
	/// Closing the panel lets Update see no open panel on the next frame and show the buttons
	/// again.
	/// </summary>
	public void OkButtonForObjective()
	{
		Objective.SetActive(false);
		Time.timeScale = 1;
	}
	void WinAnimPlay()
	{
		// Invoke uses scaled time, so this waits 1 second of game time.
		Invoke("SuccessNow",1.0f);
	}
	void SuccessNow()
	{
	}
	void FailAnimPlay()
	{
	}
	
	/// <summary>
	/// Returns MM:SS; e.g. 125.7 gives minutes = 2 and secs = 5.7, so "02:05". Hours are not shown, so
	/// 3600 or more prints as minutes above 59.
	/// </summary>
	private string ToHourseMinutesSeconds(float seconds){
		
		float secs = seconds % 60;
		
		int minutes = ( int )seconds / 60;
		
		return ToDualDigit(minutes) + ":"+ToDualDigit((int)secs);
	}
	
	
	/// <summary>
	/// Examples: 125 gives "02Min, 05Sec" and 120 gives "02Minutes".
	/// </summary>
	private string ToMinutesSeconds(float seconds){
		
		float secs = seconds % 60;
		
		int minutes = ( int )seconds / 60;
		
		if((ToDualDigit((int)secs ) != "00") )
		{
			return "" + ToDualDigit(minutes) + "Min, " + ToDualDigit((int)secs )+ "Sec" ;
		}
		else
		{
			return "" + ToDualDigit(minutes) + "Minutes" ;
		}
	}
	
	/// <summary>
	/// Pads single digits: 5 gives "05" and 12 gives "12".
	/// </summary>
	private string ToDualDigit(int value)
	{
		if(value < 10)
		{
			return "0" + value;
		}
		else
		{
			return string.Empty + value;
		}
	}

	/// <summary>
	/// Update also keeps the scale at 0 for as long as PauseScreen stays active.
	/// </summary>
	public void PausePressed()
	{
		Time.timeScale = 0;
		PauseScreen.SetActive(true);
		Buttons.SetActive(false);
	}

	/// <summary>
	/// Time scale is reset before leaving so that the next scene does not start frozen.
	/// </summary>
	public void HomeButtonFunc()
	{
		AdNetwork.showChartboost();	
		Time.timeScale = 1;
		Application.LoadLevel("MainMenuScene");
	}
	public void NextLevelButttonFunc()
	{
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}

	/// <summary>
	/// Reloads the current scene by index, which reruns Start and restores the level's full time.
	/// </summary>
	public void RestartFunc()
	{
		AdNetwork.ShowUnityAdd();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void ResumeFunc()
	{
		Time.timeScale = 1;
		PauseScreen.SetActive(false);
		Buttons.SetActive(true);
	}
	public void RepearCarFunc()
	{
		// Sets the car to yaw 180 and roll 0 on whatever car Update last found by tag.
		Car.transform.rotation= Quaternion.Euler(Player.transform.rotation.x, 180 , 0);
	}

	/// <summary>
	/// Adds one completion; Update compares this count with the level's target.
	/// </summary>
	void secondLevelCompleteFunc()
	{
		StaticVariables.LevelCompCount ++;
	
	}
	public void OkButtonSecondObjFunc()
	{
		Time.timeScale = 1;
		// Resumes time, then hands control to the parking script's PointFunc.
		CarParkingScript.Instance.PointFunc();
	}
	
}
