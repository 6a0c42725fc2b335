/*
 * Backs the objective-failed screen. Start plays music through the AudioScript on "Main Camera".
 * Each button resets the time scale and loads the main menu, GamePlay or LevelSelection; all but
 * TimeMode first show an ad and the Loading panel.
 */
using UnityEngine;

public class ObjectiveFail : MonoBehaviour 
{
	AudioScript mAudioScript;
	public GameObject Loading;
	// Use this for initialization
	void Start () 
	{	
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic (-1);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void HomeButtonFunc()
	{
		AdNetwork.showChartboost();		
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("MainMenuScene");
	}
	public void RestartFunc()
	{
		AdNetwork.showAdMobInterstitial();	
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
	}
	public void NextLevelButttonFunc()
	{
		AdNetwork.showAdMobInterstitial();	
		Loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}
	public void TimeMode()
	{
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
	}

}
