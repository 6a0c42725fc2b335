using UnityEngine;
using UnityEngine.UI;

public class CameraScript : MonoBehaviour
{
	public Transform target;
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
	void Update ()
	{
		// Follows the target on X and Z only and keeps the camera's own height.
		camera.transform.position = new Vector3(target.transform.position.x,camera.transform.position.y,target.transform.position.z);
	}
}
