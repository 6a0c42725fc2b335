/*
 * Turns pointer presses on a tagged UI button into driving input for the currently active car.
 * Each frame, Update picks the VehicleControl of an active object in Cars, and the pointer
 * handlers set its accel, steer and brake according to this button's tag. The Back button also
 * sets the shared StaticVariables.IsReverse flag, which FixedUpdate reads to hold accel at -0.3
 * while the flag stays set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonHandle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
 {

    bool SpeedCheck;
     bool BreakCheck;
    bool StillSpeed;
    bool Back;

    VehicleControl ButtonControl;
    public GameObject[] Cars;
    public GameObject[] Partical;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Cars!=null)
        {
            foreach(GameObject carObj in Cars)
            {
                // If several cars are active, the last one in the array wins, because each match
                // overwrites ButtonControl.
                if (carObj.activeInHierarchy)
                {
                    ButtonControl = carObj.GetComponent<VehicleControl>();
                }
            }
            
        }


        if (BreakCheck)
        {
            
        ButtonControl.brake = true;
        }
        if (StillSpeed)
        {
            ButtonControl.accel = 0;
        }

        if (Back)
        {
           
              StaticVariables.IsReverse = true;  
         
        }

    }
    public void OnPointerDown(PointerEventData eventData)
    {

        if (gameObject.tag == "Speed")
        {
            SpeedCheck = true;
             ButtonControl.accel = 0.5f;
        }
        if (gameObject.tag == "Left")
        {
            ButtonControl.steer = -1f;
        }
        if (gameObject.tag == "Right")
        {
            ButtonControl.steer = 1f;
        }
        if (gameObject.tag == "Back")
        {

           
            StaticVariables.IsReverse = true;

            // While IsReverse stays true, FixedUpdate replaces this -1 with -0.3 at the next
            // physics step.
            ButtonControl.accel = -1f;
            ButtonControl.brake = false;
        }
    }




    public void OnPointerUp(PointerEventData eventData)
    {

        if (gameObject.tag == "Left")
        {
            ButtonControl.steer = 0;
        }
        if (gameObject.tag == "Right")
        {
            ButtonControl.steer = 0;
        }
        

        if (gameObject.tag == "Speed")
        {
            SpeedCheck = false;
            ButtonControl.accel = 0;
        }
        if (gameObject.tag == "Back")
        {

            
            // Clearing the shared flag stops FixedUpdate from forcing reverse acceleration after
            // release.
            StaticVariables.IsReverse = false;
            Back = false;

            ButtonControl.accel = 0;
        }
    }

    void FixedUpdate()
    {
        if (StaticVariables.IsReverse == true)
        {
            ButtonControl.accel = -0.3f;
        }
    }

    
}
