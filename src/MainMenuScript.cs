/*
 * Sets up the main menu. It initializes Unity Ads, resets shared static state, keeps the screen
 * awake, starts music through the AudioScript on "Main Camera" and seeds UnlockedLevels at 1.
 * PlayButton shows the loading panel and loads CarSelection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{
	AudioScript mAudioScript;
	public GameObject LoadingScene;
	void Start()
	{	
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		StaticVariables.reset();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic (-1);
		Time.timeScale = 1;	
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels", 1);
		}
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

	}
	
	void Update()
	{
		
	}
	public void PlayButton()
	{
		StartCoroutine(ShowAdWhenReady());
		LoadingScene.SetActive(true);
		Application.LoadLevel("CarSelection");


		Time.timeScale = 1;
		
	}
	public void RateUsButton()
	{
		Application.OpenURL (AdNetwork.rateUsLink());
	}
	
	public void MoreGameButton()
	{
		Application.OpenURL (AdNetwork.moreAppsLink());
	}

	/// <summary>
	/// Checks once per frame until an ad is ready, then shows it.
	/// </summary>
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.isReady())
		{
			yield return null;
		}
		Advertisement.Show();
	}
}
