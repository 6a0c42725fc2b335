using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Enemy that attacks the player by distance. Closer than 35 units, it drains the health image each
/// frame, faces the player, plays a firing animation and starts a short red flash. Farther than 35,
/// it walks. At exactly 35, neither branch runs.
/// </summary>
public class lookAt : MonoBehaviour {

    public GameObject Prisons;
    public GameObject PlayerHealth;
    public GameObject RedImage;
    public GameObject police;
    public TPSA_PlayerController ShootingPlayer;
    bool AnimationCheck = true;

    void Start()
    {
        
    }

    void Update () {
        ShootingPlayer = FindObjectOfType<TPSA_PlayerController>();
        // At exactly zero fill the player dies and the fail scene loads two seconds later; this
        // script then stops updating, so it happens once.
        if (PlayerHealth.GetComponent<Image>().fillAmount == 0)
        {
            ShootingPlayer.Die();
            StartCoroutine (waitLevelFail());
            enabled = false;
        }
        float distance = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, gameObject.transform.position);
		// The distance is measured from scratch each frame to whatever object is tagged Player.
		if(distance < 35)
		{
			// Drains per frame rather than per second, so a full bar of 1 empties after about 1429
			// frames in range.
			PlayerHealth.GetComponent<Image>().fillAmount -= 0.0007f;
	        transform.LookAt(GameObject.FindWithTag("Player").transform.position);
       	    police.animation.Play("idleCrouch with single fire");
			// Blocks a new flash until wait sets the flag back after its 0.6 seconds.
			if(AnimationCheck)
			{
			StartCoroutine(wait());
				AnimationCheck = false;
			}
		}else if(distance>35)
		{
			gameObject.transform.GetChild(1).animation.Play("Walk");
		}
	}

	IEnumerator wait()
	{
		GameObject.Find ("Main Camera").GetComponent<FireSoundScript>().EnemySound();
		// Runs once: waits 0.3 seconds, shows RedImage, then hides it 0.3 seconds later.
		for (var i = 0; i < 1; i++) {
			yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(true); 
			AnimationCheck = false;
			yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(false);
			AnimationCheck = true;
		}
	}

    IEnumerator waitLevelFail()
    {
        yield return new WaitForSeconds(2f);
        
        // Loads the scene by its name.
        Application.LoadLevel("ObjectiveFail");

    }
}
