/*
 * Runs the level select menu. Start unlocks as many levels as the saved UnlockedLevels count
 * allows. Each LevelN handler checks that count again, stores the choice in PlayerPrefs and in
 * StaticVariables.LevelCount, which gameplay scripts read, and loads the GamePlay scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	AudioScript mAudioScript;
    public GameObject[] LevelButtons;
    public GameObject[] Locks;
    int LevelsUnlocked = 0;
    public GameObject loadingIMG;
	// Use this for initialization
	void Start () {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
        // Time scale is reset here because gameplay can leave it slowed, for example by the crash
        // slow motion in HitOtherCar.
        Time.timeScale = 1;
        // A missing key reads as 0, which is raised to 1 and saved so the first level is open
        // here.
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks == 0)
        {
            unlocks = 1;
            PlayerPrefs.SetInt("UnlockedLevels", unlocks);
        }
        // Locks needs at least unlocks entries: with 3 unlocked, Locks[0] to Locks[2] are hidden
        // and the rest stay shown.
        for (int l = 0; l < unlocks; l++)
        {
            if (l < unlocks)
            {
                Locks[l].SetActive(false);
            }
        }
        // LevelButtons needs StaticVariables.MaxLevels entries; with 3 unlocked, buttons 0 to 2
        // are clickable and the rest are disabled.
        for (int i = 0; i < StaticVariables.MaxLevels; i++)
        {
            if (i < unlocks)
                LevelButtons[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
            else
                LevelButtons[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
	}
void Loading(){
	
}
	/// <summary>
	/// Each LevelN handler returns without loading if fewer than N levels are unlocked, so the
	/// stored count, not only the button state, guards each level.
	/// </summary>
	public void LevelOne(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 1)
            return;       
            // SelectedLevel persists the choice, while LevelCount carries it into the GamePlay
            // scene as a static value.
            PlayerPrefs.SetInt("SelectedLevel",1); 			
             StaticVariables.LevelCount=1;
             loadingIMG.SetActive(true);
             Application.LoadLevel("GamePlay");
	}
	public void LevelTwo(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 2)
            return;
		PlayerPrefs.SetInt("SelectedLevel",2);					
		StaticVariables.LevelCount=2;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	/// <summary>
	/// Here the click sound plays only once the level is unlocked, unlike LevelOne and LevelTwo.
	/// </summary>
	public void LevelThree(){
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 3)
            return;
        mAudioScript.playButtonClickSound();
		PlayerPrefs.SetInt("SelectedLevel",3);					
        StaticVariables.LevelCount=3;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelFour(){
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 4)
            return;
        mAudioScript.playButtonClickSound();
		PlayerPrefs.SetInt("SelectedLevel",4);				
        StaticVariables.LevelCount=4;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelFive(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 5)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 5);			
		StaticVariables.LevelCount=5;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelSix(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 6)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 6);
        StaticVariables.LevelCount = 6;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelSeven(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 7)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 7);
        StaticVariables.LevelCount = 7;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelEight(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 8)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 8);
        StaticVariables.LevelCount = 8;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void LevelNine(){
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 9)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 9);
        StaticVariables.LevelCount = 9;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

    public void LevelTen()
    {
        mAudioScript.playButtonClickSound();
        int unlocks = PlayerPrefs.GetInt("UnlockedLevels");
        if (unlocks < 10)
            return;
        PlayerPrefs.SetInt("SelectedLevel", 10);
        // Level 10 is the value HitOtherCar checks for its PersionCar reaction.
        StaticVariables.LevelCount = 10;
		loadingIMG.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	/// <summary>
	/// Goes back to CarSelection without the click sound or any PlayerPrefs change.
	/// </summary>
	public void backbtnfun(){
		Application.LoadLevel("CarSelection");
	}

}
