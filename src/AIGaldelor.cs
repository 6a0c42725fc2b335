/*
 * Drives an enemy NavMeshAgent that wanders between randomly chosen child waypoints of PathParent.
 * On level 9 it does not walk; it faces and fires at the player head whenever that is within 30
 * units.
 */
using UnityEngine;

public class AIGaldelor : MonoBehaviour 
{
	public Transform PathParent;
	
	/// <summary>
	/// Filled once by GetPath in Start. PathParent needs at least one child, or the Path[Num]
	/// lookups fail.
	/// </summary>
	Transform[] Path;
	
	public NavMeshAgent AIPlayer;
	
	Vector3 TargetPosition;
	
	public GameObject PlayerHead;
	
	int Num;
	void Start ()
	{
		GetPath ();
		/// Go to the first Path:
		PathSelection ();
	}
	void Update ()
	{
		// Shoting From Distance
		if (StaticVariables.LevelCount == 9) {
			float dist = Vector3.Distance (PlayerHead.transform.position, gameObject.transform.position);
			if (dist < 30) {
				GameObject.Find ("Main Camera").GetComponent <FireSoundScript> ().EnemySound ();
				print ("Shoting");
				gameObject.animation.Play ("Shot_Rifle");
				gameObject.transform.LookAt (PlayerHead.transform);
			}
		}
		if (StaticVariables.LevelCount != 9) {
			AIPlayer.SetDestination (TargetPosition);
		}
		if (StaticVariables.LevelCount == 7 && StaticVariables.LevelCount!=9) {
			
		}
		/// if its in distance of destination then it will change to other path:
		if (Vector3.Distance (transform.position, Path [Num].position) < 1) {
			PathSelection ();
		}
	}
	void GetPath ()
	{
		Path = new Transform[PathParent.childCount];
		
		for (int i = 0; i < (PathParent.childCount); i++) {
			Path [i] = PathParent.GetChild (i);
		}
	}
	public void PathSelection ()
	{
		Num = Random.Range (0, Path.Length);
		
		TargetPosition = Path[Num].position;
	}
}
