/*
 * Moves this object each frame over the active player, or over the active car, at a fixed height
 * of -37. The car is checked second, so it wins when both are active.
 */
using UnityEngine;

public class MapFollowScript : MonoBehaviour 
{
	public GameObject Player;
	public GameObject Car;
	Transform Pos;
	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
		Player = GameObject.FindWithTag("Player");
		Car = GameObject.FindWithTag("car");
		if(Player != null && Player.activeInHierarchy)
		{
			transform.position = new Vector3(Player.transform.position.x,-37,Player.transform.position.z);
		}
		if(Car != null && Car.activeInHierarchy)
		{
			transform.position = new Vector3(Car.transform.position.x,-37,Car.transform.position.z);
		}
	}
}
