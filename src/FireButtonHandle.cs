using UnityEngine;
using UnityEngine.EventSystems;

public class FireButtonHandle : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
	public TPSA_PlayerController PlayerShooting;

	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		PlayerShooting = FindObjectOfType<TPSA_PlayerController>();
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	}
	
	/// <summary>
	/// Raises the pointer down event.
	/// </summary>
	/// <param name='eventData'>
	/// Event data.
	/// </param>
	public void OnPointerDown(PointerEventData eventData)
	{
		// Acts only on objects tagged "Fire". FireCheck holds true while the button is held.
		if(this.gameObject.tag == "Fire")
		{
			StaticVariables.FireCheck = true;

			// FirstFireCheck is not cleared on release. Only StaticVariables.reset clears it.
			StaticVariables.FirstFireCheck = true;
		}
	}
	
	/// <summary>
	/// Raises the pointer up event.
	/// </summary>
	/// <param name='eventData'>
	/// Event data.
	/// </param>
	public void OnPointerUp(PointerEventData eventData)
	{
		if(this.gameObject.tag == "Fire")
		{
			StaticVariables.FireCheck = false;	
		}
	}
}
