/*
 * Drives an enemy that shoots the player. Within 10 units it stands still, faces the player, plays
 * the rifle animation, drains the PlayerHealth image and flashes RedImage. Beyond 30 units it
 * walks its NavMeshAgent again, and between 10 and 30 it keeps doing what it was doing. An empty
 * health bar kills the player and loads the fail scene.
 */
using UnityEngine;
using System.Collections;

public class Level9AI : MonoBehaviour {
	public GameObject police;
public TPSA_PlayerController  ShootingPlayer;
public GameObject PlayerHealth;

public GameObject RedImage;
bool AnimationCheck=true;
void Start () {	
ShootingPlayer=FindObjectOfType<TPSA_PlayerController>();	
}

void Update () {
	float dist=Vector3.Distance(ShootingPlayer.transform.position,gameObject.transform.position);
	if (dist<10 && ShootingPlayer.gameObject.activeInHierarchy) {
			// The drain is per frame: from full, 1/0.0006 is about 1667 frames, roughly 28 seconds
			// at 60 fps.
			PlayerHealth.GetComponent<UnityEngine.UI.Image>().fillAmount-=0.0006f;
			transform.LookAt (ShootingPlayer.transform.position);
			gameObject.GetComponent<NavMeshAgent>().enabled=false;
			police.animation.Play("Shot_Rifle");

			if(AnimationCheck){

				StartCoroutine(wait());
				AnimationCheck=false;
			}

			
			
			
			
		}
		else if(dist>30)
		{
			gameObject.animation.Play("Walk");
			gameObject.GetComponent<NavMeshAgent>().enabled=true;
            StaticVariables.FirstFireCheck = false;
		}
		// Only an exact 0 triggers death; Image clamps fillAmount to 0..1, so draining reaches 0.
		// This script then stops updating, so death and the fail coroutine happen once.
		if(PlayerHealth.GetComponent<UnityEngine.UI.Image>().fillAmount==0){
			ShootingPlayer.Die();			
			StartCoroutine(waitLevelFail());
			enabled=false;
		}
	}
/// <summary>
/// AnimationCheck stays false through one 0.6 s flash, so a new sound and flash start at most once
/// per cycle.
/// </summary>
IEnumerator wait(){
	GameObject.Find("Main Camera").GetComponent<FireSoundScript>().EnemySound();
	
	for(int i=0 ; i<1 ; i++ )
		
	{
		
		
		yield return new WaitForSeconds (0.3f);
		RedImage.SetActive(true);
		AnimationCheck=false;
		yield return new WaitForSeconds (0.3f);
		RedImage.SetActive(false);
		AnimationCheck=true;
		
		
		
		
	}
	
}
IEnumerator waitLevelFail(){
	yield return new WaitForSeconds (2);
	Application.LoadLevel("ObjectiveFail");
}

}
