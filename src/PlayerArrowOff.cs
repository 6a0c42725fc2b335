using UnityEngine;

public class PlayerArrowOff : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Level 9 hides this object on the first frame; once inactive, Update no longer runs.
		if(StaticVariables.LevelCount == 9)
		{
			gameObject.SetActive(false);
		}
	}
}
