/*
 * Runs the vehicle shop screen, where StaticVariables.AnimalD (1 to 4) is the car on show and the
 * arrow buttons step it. Each frame, Update redraws the credit text, the arrow visibility and the
 * buy or select state. BuyButtonFunc spends the credits stored in PlayerPrefs under PurchaseCar.
 * Purchases are remembered only in StaticVariables.check1 to check3, and car 1 never needs buying.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalSelection : MonoBehaviour 
{
	AudioScript mAudioScript;
	
	public Text  CreditText;
	
	public GameObject BackwardBtn ;
	public GameObject Loading;
	public GameObject FarwardBtn;
	
	public GameObject[] Cars;
	public GameObject[] CarPrice;
	
	public GameObject BuyButton;
	public GameObject Select;
		        
	void Start()
	{
		// Adds 10000 credits every time this scene loads, so the balance grows with each visit.
		PlayerPrefs.SetInt("PurchaseCar",PlayerPrefs.GetInt("PurchaseCar")+10000);
		Time.timeScale = 1;
		
		
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		// Code -1 is the playMusic code that starts the background music source.
		mAudioScript.playMusic(-1); // playing main theme
	}
	
	void Update()
	{
		CreditText.text = " "+PlayerPrefs.GetInt("PurchaseCar");
		
		// Hiding the arrow at each end keeps AnimalD within 1 to 4, which the Cars and CarPrice
		// indexing depends on.
		if(StaticVariables.AnimalD == 1)
		{
			BackwardBtn.SetActive(false);
			FarwardBtn.SetActive(true);
		}
		if(StaticVariables.AnimalD == 2)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(true);
		}
		if(StaticVariables.AnimalD == 3)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(true);
		}
		if(StaticVariables.AnimalD == 4)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(false);
		}
		Func();
	}
	
	public void BackwardPressed()
	{
		mAudioScript.playButtonClickSound();
		
		// Cars is zero-based while AnimalD starts at 1. For example, stepping from 3 to 2
		// activates Cars[1] and hides every other entry.
		StaticVariables.AnimalD-=1;
		
		for(int i=0; i< Cars.Length; i++)
		{
			if(i == StaticVariables.AnimalD-1)
				Cars[StaticVariables.AnimalD-1].SetActive(true);
			else
				Cars[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Steps the same way as BackwardPressed in the other direction; for example, going from 1 to 2
	/// shows Cars[1].
	/// </summary>
	public void FarwardPressed()
	{
		mAudioScript.playButtonClickSound();
		
		StaticVariables.AnimalD+=1;
		
		
		for(int i=0; i< Cars.Length; i++)
		{
			if(i == StaticVariables.AnimalD-1)
				Cars[StaticVariables.AnimalD-1].SetActive(true);
			else
				Cars[i].SetActive(false);
		}
	}
	
	public void backbutton()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}
	
	public void SelectButton()
	{
		mAudioScript.playButtonClickSound();
		Loading.SetActive(true);
		Application.LoadLevel("LevelSelection");
	}
	
	/// <summary>
	/// Does no credit check of its own; Func keeps the Buy button disabled unless the balance
	/// covers the price. Prices are 4000, 6000 and 10000 for cars 2, 3 and 4. Buying sets the
	/// matching check flag, so Func shows Select for that car from then on.
	/// </summary>
	public void BuyButtonFunc()
	{
		StaticVariables.OnBuyButtonClick = true;
		
		if(StaticVariables.AnimalD == 2)
		{
			StaticVariables.check1 = true;
			CarPrice[0].SetActive(false);
			PlayerPrefs.SetInt("PurchaseCar" , PlayerPrefs.GetInt("PurchaseCar")-4000);
			Select.SetActive(true);
			BuyButton.GetComponent<Button>().interactable = false;
		}
		if(StaticVariables.AnimalD == 3)
		{
			Select.SetActive(true);
			CarPrice[1].SetActive(false);
			PlayerPrefs.SetInt("PurchaseCar" , PlayerPrefs.GetInt("PurchaseCar")-6000);
			BuyButton.GetComponent<Button>().interactable = false;
			StaticVariables.check2 = true;
			
		}
		if(StaticVariables.AnimalD == 4)
		{
			Select.SetActive(true);
			CarPrice[2].SetActive(false);
			PlayerPrefs.SetInt("PurchaseCar" , PlayerPrefs.GetInt("PurchaseCar")-10000);
			StaticVariables.check3 = true;
			BuyButton.GetComponent<Button>().interactable = false;
		}
		
	}
	
	/// <summary>
	/// Runs every frame. For an unbought car 2 to 4, it shows price CarPrice[AnimalD-2], hides
	/// Select and enables Buy only when the balance reaches the price. Example: with 5000 credits
	/// on car 3, the 6000 price shows and Buy stays disabled.
	/// </summary>
	void Func()
	{
		if(StaticVariables.AnimalD == 1)
		{
			Select.SetActive(true);
			BuyButton.GetComponent<Button>().interactable = false;
			CarPrice[0].SetActive(false);
			CarPrice[1].SetActive(false);
			CarPrice[2].SetActive(false);
			CarPrice[2].SetActive(false);
		}
		if(StaticVariables.AnimalD == 2)
		{
			if(StaticVariables.check1 == false)
			{
				if(PlayerPrefs.GetInt("PurchaseCar") >= 4000)
				{
					BuyButton.GetComponent<Button>().interactable = true;
					Select.SetActive(false);
					CarPrice[0].SetActive(true);
					CarPrice[1].SetActive(false);
					CarPrice[2].SetActive(false);
				}
				else
				{
					BuyButton.GetComponent<Button>().interactable = false;  
					Select.SetActive(false);
					CarPrice[0].SetActive(true);
					CarPrice[1].SetActive(false);
					CarPrice[2].SetActive(false);
				}
			}
			else
			{
				Select.SetActive(true);
				CarPrice[0].SetActive(false);
				CarPrice[1].SetActive(false);
				CarPrice[2].SetActive(false);
			}
		}
		if(StaticVariables.AnimalD == 3)
		{
			if(StaticVariables.check2 == false)
			{
				if(PlayerPrefs.GetInt("PurchaseCar") >= 6000)
				{
					BuyButton.GetComponent<Button>().interactable = true;
					Select.SetActive(false);
					CarPrice[0].SetActive(false);
					CarPrice[1].SetActive(true);
					CarPrice[2].SetActive(false);
				}
				else
				{
					BuyButton.GetComponent<Button>().interactable = false;
					Select.SetActive(false);
					CarPrice[0].SetActive(false);
					CarPrice[1].SetActive(true);
					CarPrice[2].SetActive(false);
				}
			}
			else
			{
				Select.SetActive(true);
				CarPrice[0].SetActive(false);
				CarPrice[1].SetActive(false);
				CarPrice[2].SetActive(false);
			}
		}
		if(StaticVariables.AnimalD == 4)
		{
			if(StaticVariables.check3 == false)
			{
				if(PlayerPrefs.GetInt("PurchaseCar") >= 10000)
				{
					BuyButton.GetComponent<Button>().interactable = true;
					Select.SetActive(false);
					CarPrice[0].SetActive(false);
					CarPrice[1].SetActive(false);
					CarPrice[2].SetActive(true);
				}
				else
				{
					BuyButton.GetComponent<Button>().interactable = false;
					Select.SetActive(false);
					CarPrice[0].SetActive(false);
					CarPrice[1].SetActive(false);
					CarPrice[2].SetActive(true);
				}
			}
			else
			{
				Select.SetActive(true);
				CarPrice[0].SetActive(false);
				CarPrice[1].SetActive(false);
				CarPrice[2].SetActive(false);
			}
		}
	}
}
