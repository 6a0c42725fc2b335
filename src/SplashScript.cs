using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdNetwork.loadAdNetwork();
		// The ad network loads first, and the main menu opens 2.5 seconds later.
		StartCoroutine (wait ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel ("MainMenuScene");
	}
}
