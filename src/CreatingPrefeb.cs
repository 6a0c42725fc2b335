using UnityEngine;

public class CreatingPrefeb : MonoBehaviour 
{
	public GameObject TargetPoint;
	public GameObject Enemy;
	int count;
	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{		
		count = 0;
		// RatInitialize is not defined in this class, so Invoke finds nothing to call here.
		Invoke("RatInitialize",5);
		// Needs an object tagged "Positions". One Enemy is spawned at each of its children, with
		// that child's position and rotation.
		TargetPoint = GameObject.FindGameObjectWithTag("Positions");
		Debug.Log("number of child " + TargetPoint.transform.childCount);

		for (int i=0; i<TargetPoint.transform.childCount; i++)
		{
			Instantiate(Enemy,TargetPoint.transform.GetChild(i).transform.position,TargetPoint.transform.GetChild(i).transform.rotation);
		}
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		
	}
}
