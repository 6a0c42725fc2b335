using UnityEngine;
using UnityEngine.UI;

public class FaddingMenu : MonoBehaviour
{
	public GameObject FadingImage;
	
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// A zero-length fade sets alpha to 0 at once, ignoring timeScale.
		FadingImage.GetComponent<Image>().CrossFadeAlpha(0,0,true);
		FadingImage.SetActive(false);		
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Fades the in.
	/// </summary>
	public void FadeIn()
	{
		FadingImage.SetActive(true);
		FadingImage.GetComponent<Image>().CrossFadeAlpha(0,0,true);
		// Fades to opaque over 1 s of unscaled time.
		FadingImage.GetComponent<Image>().CrossFadeAlpha(1,1,true);
		// Slows the game to 0.4. The 2 s delay on Invoke is scaled time, so FadeOut comes after
		// about 5 s of real time.
		Time.timeScale = 0.4f;
		Invoke("FadeOut",2);
	}
	
	/// <summary>
	/// Fades the out.
	/// </summary>
	public void FadeOut()
	{
		// Fades back out over 0.5 s of unscaled time.
		FadingImage.GetComponent<Image>().CrossFadeAlpha(0,0.5f,true);
		Invoke ("Disable",2);
		// At timeScale 0.1 the 2 s Invoke takes about 20 s of real time before Disable sets normal
		// speed back.
		Time.timeScale = 0.1f;
	}
	
	/// <summary>
	/// Disable this instance.
	/// </summary>
	private void Disable ()
	{
		Time.timeScale = 1f;
		FadingImage.SetActive(false);
	}
}
