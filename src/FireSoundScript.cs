using UnityEngine;

public class FireSoundScript : MonoBehaviour {

	public AudioSource Sound;
	public AudioClip FireSound;
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	
	}
	
	public void EnemySound()
	{
		// Plays on the object's own AudioSource through the legacy audio property. The Sound field
		// is not used here.
		audio.PlayOneShot(FireSound);
	}
}
