/*
 * Turns this object every frame to face the target for the current level in CarPostion. On level 1
 * it switches from entry 0 to entry 1 once StaticVariables.ArrowCheck is true.
 */
using UnityEngine;

public class ArrowLook : MonoBehaviour {
    public Transform[] CarPostion;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (StaticVariables.LevelCount == 1)
        {
            if (!StaticVariables.ArrowCheck)
            {
                transform.LookAt(CarPostion[0]);
            }
            if (StaticVariables.ArrowCheck)
            {
				transform.LookAt(CarPostion[1]);
			}
        }
        // Levels 3 to 10 use entry LevelCount minus 1, so CarPostion needs ten entries. On level 2
        // or any other value, the arrow keeps its last rotation.
        if (StaticVariables.LevelCount == 3)
        {
            transform.LookAt(CarPostion[2]);
        }
        if (StaticVariables.LevelCount == 4)
        {
            transform.LookAt(CarPostion[3]);
        }
        if (StaticVariables.LevelCount == 5)
        {
            transform.LookAt(CarPostion[4]);
        }
        if (StaticVariables.LevelCount == 6)
        {
            transform.LookAt(CarPostion[5]);
        }
        if (StaticVariables.LevelCount == 7)
        {
            transform.LookAt(CarPostion[6]);
        }
        if (StaticVariables.LevelCount == 8)
        {
            transform.LookAt(CarPostion[7]);
        }
        if (StaticVariables.LevelCount == 9)
        {
            transform.LookAt(CarPostion[8]);
        }
        if (StaticVariables.LevelCount == 10)
        {
            transform.LookAt(CarPostion[9]);
        }
    }
}
