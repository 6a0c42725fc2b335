using UnityEngine;
using System.Collections;

/// <summary>
/// Lights the children one at a time, 0.2 s apart, holds them 0.4 s, then hides them all and starts
/// over.
/// </summary>
public class BlinkerScript : MonoBehaviour
{
	bool check = true;
	
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		check = true;
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// check gates the coroutine so only one pass runs at a time. wait sets it back to true
		// when a pass ends.
		if(check)
		{
			StartCoroutine(wait());
		}
		
		check = false;
	}
	
	/// <summary>
	/// Wait this instance.
	/// </summary>
	/// <returns>
	/// The wait.
	/// </returns>
	IEnumerator wait ()
	{
		// With three children a pass takes 0.6 s to light up plus 0.4 s of hold, so 1.0 s in all.
		for(int i =0; i< gameObject.transform.childCount;i++)
		{
			yield return new WaitForSeconds(0.2f);
			gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(0.4f);
		for(int i =0; i< gameObject.transform.childCount;i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
    
		check = true;
	}
}
