/*
 * Runs the weapon and zoom buttons for the player. Start resets StaticVariables, sets the weapon
 * ID, finds the player and weapon controllers and counts weapons. Update then keeps the scope and
 * buttons in step each frame. The button handlers change shared state that Update reads:
 * WeaponButton moves through HoldWeapon, ZoomButtonFunc toggles aiming, and SniperButtonFunc
 * toggles check, which lets the scope turn on.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour {

    public GameObject Weapon;
    public GameObject ZoomButton;
    public GameObject ZoomOutButton;
    public GameObject FireButton;
    public GameObject SniperButton;
    public GameObject LevelObject;
    public GameObject[] HoldWeapon;
    public TPSA_PlayerController PlayerShooting;
    public TPSA_WeaponController PlayerWeapon;
    public TPSA_PlayerCamera PlayerCamera;
    public TPSA_PickObject WeaponCon;

    private static WeaponScript instance;
    public int i = 0;
	public int j = 0;
	public bool check = false;
	private int WeaponCount;
	private bool WeaponCheck = false;
	/// <summary>
	/// Finds the object named "Script" on first use, then returns the cached component.
	/// </summary>
	public static WeaponScript Instance
	{
		get
		{
			if(instance == null)
			{
				instance = GameObject.Find("Script").GetComponent<WeaponScript>();
			}
			return instance;
		}
	}

	private bool ZoomCheck = false;
	public int TestWeaponID = 0;
	// Use this for initialization
	void Start ()
    {
        StaticVariables.reset();
        StaticVariables.WeaponID = TestWeaponID;
        if (StaticVariables.LevelCount == 2)
        {
            HoldWeapon[0].GetComponent<TPSA_PickObject>().setWeaponOn();
        }

        PlayerShooting = FindObjectOfType<TPSA_PlayerController>();
        PlayerWeapon = FindObjectOfType<TPSA_WeaponController>();

        // Takes the tagged object's child count minus one; four children give 3.
        WeaponCount = GameObject.FindWithTag("Weapon").transform.childCount - 1;
    }
    // Update is called once per frame
    void Update ()
    {
        // The scope is forced off every frame unless the player holds weapon 5 and sniper mode is
        // toggled on.
        if (PlayerShooting.WeaponId == 5 && check == true)
        {
            PlayerWeapon.ActivateScope = true;
        }
        else
        {
            PlayerWeapon.ActivateScope = false;
        }

        // On levels 5, 7 and 9 the ID is overwritten with 2 every frame, so ZoomButtonFunc then
        // always equips HoldWeapon[1].
        if (StaticVariables.LevelCount == 5 || StaticVariables.LevelCount == 7 || StaticVariables.LevelCount == 9)
        {
            StaticVariables.WeaponID = 2;
            if (!StaticVariables.IsGateOpen)
            {
                ZoomButton.SetActive(true);
                StaticVariables.FirButtonCheck = true;
            }
            else
            {
                ZoomButton.SetActive(false);
                StaticVariables.FirButtonCheck = false;
            }
        }

        // Hides fire and sniper even when aiming is cleared outside ZoomButtonFunc.
        if (!PlayerShooting.IsAimed)
        {
            FireButton.SetActive(false);
            SniperButton.SetActive(false);
        }    
    }

    public void WeaponButton()
    {
        // With WeaponCount 3, presses equip index 0, then index 1, after which i wraps to 0, so
        // only the first WeaponCount-1 entries are ever reached.
        if (i < WeaponCount - 1)
        {
            HoldWeapon[i].GetComponent<TPSA_PickObject>().setWeaponOn();
            i++;
        }
        if (i >= WeaponCount - 1)
        { 
            i = 0;
        }
        ZoomButton.SetActive(true);
    }
    public void ZoomButtonFunc()
    {
        PlayerShooting.IsHoldingWeapon = true;
		PlayerShooting.IsAimed = !PlayerShooting.IsAimed;
        if (PlayerShooting.IsAimed)
        {
            FireButton.SetActive(true);
            SniperButton.SetActive(true);
            // WeaponID is 1-based here, so it must lie between 1 and HoldWeapon's length.
            HoldWeapon[StaticVariables.WeaponID - 1].GetComponent<TPSA_PickObject>().setWeaponOn();
            if (StaticVariables.WeaponID == 2)
            {
                HoldWeapon[StaticVariables.WeaponID - 1].GetComponent<TPSA_PickObject>().setWeaponOn();
            }
        }
        if (!PlayerShooting.IsAimed)
        {
            FireButton.SetActive(false);
            SniperButton.SetActive(false);
        }
    }

    public void SniperButtonFunc()
    {
        check = !check;
    }
}
