using UnityEngine;
using System.Collections;

/// <summary>
/// Removes its object 2 s after it starts. WaitForSeconds uses scaled time, so a slower timeScale
/// delays this.
/// </summary>
public class Destorypartical : MonoBehaviour
{
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		StartCoroutine(wait());
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Wait this instance.
	/// </summary>
	/// <returns>
	/// The wait.
	/// </returns>
	IEnumerator wait ()
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
}
