/*
 * Makes an enemy shoot at the player while within 50 units: each frame it drains the health bar
 * image, faces the player and flashes a red overlay with a sound. Farther away, it walks instead.
 * StaticVariables.ContractKillerCheck disables both behaviours, and an empty bar kills the player
 * and loads ObjectiveFail.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoliderAI : MonoBehaviour
{
		public GameObject PlayerHealth;
		public GameObject RedImage;
		public GameObject police;
		public TPSA_PlayerController ShootingPlayer;
		bool AnimationCheck = true;
	
	
	
	
		void Start ()
		{
				ShootingPlayer = FindObjectOfType<TPSA_PlayerController>();
		}

		void Update ()
		{
			float distance = Vector3.Distance( GameObject.FindWithTag("Player").transform.position, gameObject.transform.position);
			if(distance < 50 && !StaticVariables.ContractKillerCheck)
			{
				// The drain is per frame, so a full bar (1) takes about 1667 frames, roughly 28
				// seconds at 60 frames per second.
				PlayerHealth.GetComponent<Image>().fillAmount  -= 0.0006f ;
				transform.LookAt(GameObject.FindWithTag("Player").transform.position);
				police.animation.Play("idleCrouch with single fire");
				if(AnimationCheck)
				{
					StartCoroutine ( wait() );
					AnimationCheck = false;
				}

			}
			else if(distance > 50 && !StaticVariables.ContractKillerCheck)
			{
				gameObject.transform.GetChild(1).animation.Play("Walk");
			}
			if(PlayerHealth.GetComponent<Image>().fillAmount == 0)
			{
				ShootingPlayer.Die();
				Application.LoadLevel("ObjectiveFail");
			}	
		}
		IEnumerator wait()
		{
			GameObject.Find("Main Camera").GetComponent<FireSoundScript>().EnemySound();
			for(int i=0; i<1; i++)
			{
				yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(true);
			AnimationCheck = false;
			yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(false);
			AnimationCheck = true;
			}
		}
}
