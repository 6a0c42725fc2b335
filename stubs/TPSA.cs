// Stand-in for the third-person shooter package the player is built on: its player controller,
// weapon controller, camera and weapon pick-ups, with only the members the scripts use.
using UnityEngine;

public class TPSA_PlayerController : MonoBehaviour
{
	public float CurrentSpeed;
	public int WeaponId;
	public bool IsAimed;
	public bool IsHoldingWeapon;
	bool dead;

	public void Die()
	{
		if (dead) return;
		dead = true;
		print("The player dies");
	}
}

public class TPSA_WeaponController : MonoBehaviour
{
	public bool ActivateScope;
}

public class TPSA_PlayerCamera : MonoBehaviour
{
}

public class TPSA_PickObject : MonoBehaviour
{
	public int WeaponId;

	// Puts this weapon in the player's hands and shows it.
	public void setWeaponOn()
	{
		var player = FindObjectOfType<TPSA_PlayerController>();
		if (player != null)
		{
			player.WeaponId = WeaponId;
			player.IsHoldingWeapon = true;
		}
		gameObject.SetActive(true);
	}
}
