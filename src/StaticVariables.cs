/*
 * Holds global game state that scripts in different scenes read and write. Static fields keep
 * their values across scene loads. reset clears the per-run flags and counters, but it leaves
 * LevelCount, MaxLevels, LevelString, AnimalD, IsTilt, Isfirsttimetouched, OnBuyButtonClick and
 * check1 to check3 unchanged.
 */
using UnityEngine;

public class StaticVariables
{
	public static int MaxLevels = 10;

	public static bool IsReverse;
	
	public static bool OnBuyButtonClick;
	
	public static bool check1;
	public static bool FirButtonCheck;

	public static bool check2;
	public static bool check3;
	
	public static bool DropCheck;
	/// <summary>
	/// CarParkingScript and CharacterMoveTowordCar increment this when an objective is completed.
	/// </summary>
	public static int LevelCompCount;
	public static int WhiteMouse;
	public static int WeaponID;
	
	public static int BrownMouse;
	public static int FoodCount;
	
	
	public static bool FirstFireCheck;
	public static bool AnimCheck;
	
	public static bool CharaterCheck;
	public static bool ArrowCheck;
	
	public static bool FireCheck;
	public static bool IsButton;
    public static bool Isfirsttimetouched;

	public static bool Check = true;
	public static bool game_Pause;

    public static bool isStandAnimRunning;
	
	public static bool IsTilt;
	
	public static string LevelString = "LevelPref";

	public static bool isObjective;
	
	public static bool ContractKillerCheck;
	
	public static bool IsGateOpen;
	
	public static bool IsAnim;

	public static int LevelCount;

	public static int AnimalD = 1;
	public static int KittenPicUp;
	
    /// <summary>
    /// Check goes back to true, its initial value. Every other field reset here goes to false or 0.
    /// </summary>
    public static void reset()
    {
		FirButtonCheck = false;
		DropCheck = false;
        isStandAnimRunning = false;
		CharaterCheck = false;
		FirstFireCheck = false;
		ArrowCheck =false;
		IsAnim = false;
		IsButton = false;
		isObjective = false;
		WeaponID = 0;
		IsGateOpen = false;
		LevelCompCount = 0;
		FireCheck = false;
		IsReverse = false;
		BrownMouse = 0;
		WhiteMouse = 0;
		game_Pause = false;
		FoodCount = 0;
		KittenPicUp = 0;
		Check = true;
		AnimCheck = false;
		ContractKillerCheck = false;
	}
}
