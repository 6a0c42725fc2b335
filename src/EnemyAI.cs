using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EnemyAI : MonoBehaviour
{
	public GameObject PlayerHealth;	
	public GameObject RedImage;
	public TPSA_PlayerController ShootingPlayer;
	
	bool AnimationCheck = true;
	
	bool check;
	
	int TargetIndex;
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		AnimationCheck = true;
		check = false;
		ShootingPlayer = FindObjectOfType<TPSA_PlayerController>();
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// The "Player" tag is looked up each frame. Health drains within 50 units unless
		// ContractKillerCheck is set, and always drains while fire is held.
		float distance = Vector3.Distance(GameObject.FindWithTag("Player").transform.position,gameObject.transform.position);
		
		if((distance < 50f && !StaticVariables.ContractKillerCheck) || StaticVariables.FireCheck)
		{
			// The drain is per frame, not per second. At 60 fps a full bar empties in about 21 s
			// (1 / 0.0008 = 1250 frames).
			PlayerHealth.GetComponent<Image>().fillAmount -=0.0008f;
			transform.LookAt(GameObject.FindWithTag("Player").transform.position);
			// Once the player is in range the NavMeshAgent is turned off, and nothing in this
			// class turns it back on.
			transform.GetComponent<NavMeshAgent>().enabled =false;
			
			if(AnimationCheck)
			{
				StartCoroutine(wait());
				AnimationCheck = false;
			}
		}
		
		// The exact test for 0 works because Image clamps fillAmount to the 0 to 1 range. Die is
		// then called every frame while the bar stays empty.
		if(PlayerHealth.GetComponent<Image>().fillAmount == 0)
		{
			ShootingPlayer.Die();
		}
	}
	
	/// <summary>
	/// Wait this instance.
	/// </summary>
	/// <returns>
	/// The wait.
	/// </returns>
	IEnumerator wait ()
	{
		// Flashes RedImage three times, 0.3 s on and 0.3 s off. AnimationCheck going back to true
		// after the third lets Update start another flash while in range.
		int i =0;
		while(i < 3)
		{
			yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(true);
			AnimationCheck= false;
			yield return new WaitForSeconds(0.3f);
			RedImage.SetActive(false);
			i++;
		}
		AnimationCheck = true;
	}
}
