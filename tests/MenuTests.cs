/*
 * Checks the menu scenes (main menu, garage, level selection and result screens) by clicking their
 * handlers through Session and reading credits and unlocks from PlayerPrefs. Every new Session
 * here waits 2.5 seconds before the main menu's buttons are clicked. The garage checks follow from
 * the credit changes: starting from 20000, car 2 costs 4000, car 4 costs 10000 and car 3 costs
 * 6000. Presses on hidden or non-interactable buttons come back as messages in Do's output instead
 * of running.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void MainMenuStartsMusicResetsStateAndOpensGarageAndStorePages()
		{
			var s = new Session();
			// The count is set to 3 beforehand so that the main menu's reset to 0 is visible.
			StaticVariables.LevelCompCount = 3;
			string menu = s.Do("wait 2.5", "wait 0.02");
			Assert.Contains("Advertisement.Initialize", menu);
			Assert.Equal(0, StaticVariables.LevelCompCount);
			// A fresh run starts with one unlocked level. The rate and more-games buttons open the
			// AdNetwork links.
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.True(Music().isPlaying);
			Assert.Contains("OpenURL: " + AdNetwork.rateUsLink(), s.Do("click MainMenuScript.RateUsButton"));
			Assert.Contains("OpenURL: " + AdNetwork.moreAppsLink(), s.Do("click MainMenuScript.MoreGameButton"));
			Assert.Contains("scene: CarSelection", s.Do("click MainMenuScript.PlayButton"));
		}

		[Fact]
		public void MainMenuKeepsTheUnlockedLevelsOfAnEarlierRun()
		{
			var s = new Session();
			PlayerPrefs.SetInt("UnlockedLevels", 4);
			s.Do("wait 2.5");
			// An earlier stored value, such as 4, survives the main menu's start.
			Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
		}

		[Fact]
		public void GarageAddsCreditsStepsThroughCarsAndBuysWhatTheCreditsCover()
		{
			var s = Session.AtLevel(1);
			s.Do("click Main.PausePressed", "click Main.HomeButtonFunc", "click MainMenuScript.PlayButton", "wait 0.1");
			// Credits are shown with a leading space. On car 1 the back arrow is hidden and Select
			// is shown.
			Assert.Equal(" 20000", Session.Get<Text>("CreditText").text);
			Assert.False(Session.Get("BackwardBtn").activeSelf);
			Assert.True(Session.Get("Select").activeSelf);

			s.Do("click AnimalSelection.FarwardPressed", "wait 0.1");
			Assert.Equal(2, StaticVariables.AnimalD);
			Assert.Equal(new[] { false, true, false, false }, new[] { 1, 2, 3, 4 }.Select(i => Session.Get("GarageCar" + i).activeSelf));
			Assert.True(Session.Get("BackwardBtn").activeSelf);
			Assert.True(Session.Get("CarPrice2").activeSelf);
			Assert.False(Session.Get("Select").activeSelf);
			var buy = Session.Get<Button>("BuyButton");
			Assert.True(buy.interactable);

			// Buying car 2 drops credits from 20000 to 16000, shows Select and disables Buy for
			// that car.
			s.Do("click AnimalSelection.BuyButtonFunc", "wait 0.1");
			Assert.Equal(16000, PlayerPrefs.GetInt("PurchaseCar"));
			Assert.Equal(" 16000", Session.Get<Text>("CreditText").text);
			Assert.True(Session.Get("Select").activeSelf);
			Assert.False(buy.interactable);

			s.Do("click AnimalSelection.FarwardPressed", "click AnimalSelection.FarwardPressed", "wait 0.1");
			Assert.False(Session.Get("FarwardBtn").activeSelf);
			Assert.True(buy.interactable);
			// Car 4 costs 10000 and leaves 6000, exactly car 3's price, so buying car 3 brings the
			// credits to 0.
			s.Do("click AnimalSelection.BuyButtonFunc", "wait 0.1");
			Assert.Equal(6000, PlayerPrefs.GetInt("PurchaseCar"));
			s.Do("click AnimalSelection.BackwardPressed", "wait 0.1");
			Assert.True(Session.Get("CarPrice3").activeSelf);
			Assert.True(buy.interactable);
			s.Do("click AnimalSelection.BuyButtonFunc", "click AnimalSelection.FarwardPressed", "wait 0.1");
			Assert.Equal(0, PlayerPrefs.GetInt("PurchaseCar"));
			Assert.True(Session.Get("Select").activeSelf);

			Assert.Contains("scene: LevelSelection", s.Do("click AnimalSelection.SelectButton"));
			Assert.Contains("scene: CarSelection", s.Do("click LevelSelection.backbtnfun", "wait 0.1"));
			Assert.Contains("scene: MainMenuScene", s.Do("click AnimalSelection.backbutton"));
		}

		[Fact]
		public void GarageKeepsBuyingOffWhenTheCreditsFallShort()
		{
			var s = new Session();
			s.Do("wait 2.5", "click MainMenuScript.PlayButton", "wait 0.1");
			s.Do("click AnimalSelection.FarwardPressed", "click AnimalSelection.FarwardPressed", "click AnimalSelection.FarwardPressed", "wait 0.1");
			Assert.True(Session.Get<Button>("BuyButton").interactable);
			s.Do("click AnimalSelection.BackwardPressed", "wait 0.1");
			// 5999 is one short of car 3's 6000, so Buy stays off and Select stays hidden.
			PlayerPrefs.SetInt("PurchaseCar", 5999);
			s.Do("wait 0.1");
			Assert.True(Session.Get("CarPrice3").activeSelf);
			Assert.False(Session.Get<Button>("BuyButton").interactable);
			Assert.False(Session.Get("Select").activeSelf);
		}

		[Fact]
		public void ButtonsThePlayerCannotPressDoNothing()
		{
			var s = new Session();
			s.Do("wait 2.5", "click MainMenuScript.PlayButton", "wait 0.1", "click AnimalSelection.FarwardPressed", "wait 0.1", "click AnimalSelection.BuyButtonFunc",
				"click AnimalSelection.FarwardPressed", "wait 0.1", "click AnimalSelection.FarwardPressed", "wait 0.1");
			// Buy on car 4 and Forward past the last car are both reported as blocked, and car 4
			// stays shown.
			Assert.Contains("BuyButton is not interactable", s.Do("click AnimalSelection.BuyButtonFunc", "wait 0.1"));
			Assert.Equal(" 6000", Session.Get<Text>("CreditText").text);
			Assert.Contains("FarwardBtn is not shown", s.Do("click AnimalSelection.FarwardPressed", "wait 0.1"));
			Assert.True(Session.Get("GarageCar4").activeSelf);
			// Going back twice returns to car 2, bought earlier in this test, so that is the car
			// placed in level 1.
			s.Do("click AnimalSelection.BackwardPressed", "wait 0.1", "click AnimalSelection.BackwardPressed", "wait 0.1", "click AnimalSelection.SelectButton",
				"click LevelSelection.LevelOne", "wait 0.1", "click Main.OkButtonForObjective", "wait 0.1");
			// Objective2's OK is hidden before Point1 is reached, so pressing it runs nothing and
			// leaves CharaterCheck false.
			Assert.Contains("Objective2Ok is not shown", s.Do("click Main.OkButtonSecondObjFunc", "wait 1"));
			Assert.False(StaticVariables.CharaterCheck);
			Assert.True(Session.Get("Car2").activeSelf);
		}

		[Fact]
		public void LevelSelectionFollowsUnlockedLevelsAndStartsOnlyOpenLevels()
		{
			var s = new Session();
			s.Do("wait 2.5", "click MainMenuScript.PlayButton", "wait 0.1");
			// A stored 0 is raised to 1 on entering level selection. Only level 1 is unlocked and
			// enabled, so clicks on levels 2 and 3 load no scene.
			PlayerPrefs.SetInt("UnlockedLevels", 0);
			s.Do("click AnimalSelection.SelectButton", "wait 0.1");
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.False(Session.Get("Lock1").activeSelf);
			Assert.True(Session.Get("Lock2").activeSelf);
			Assert.True(Session.Get<Button>("Level1Button").enabled);
			Assert.False(Session.Get<Button>("Level2Button").enabled);
			Assert.DoesNotContain("scene:", s.Do("click LevelSelection.LevelTwo", "click LevelSelection.LevelThree", "wait 0.1"));
			Assert.Contains("scene: GamePlay", s.Do("click LevelSelection.LevelOne"));
			// Starting level 1 records it in both LevelCount and SelectedLevel.
			Assert.Equal(1, StaticVariables.LevelCount);
			Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		}

		[Fact]
		public void ResultScreensLeadHomeAgainOnAndBackToLevels()
		{
			var s = Session.AtLevel(1);
			Assert.Contains("scene: ObjectiveFail", s.Do("touch PlayerCharacter Guard1"));
			// Time is slowed first so that RestartFunc's reset to 1 can be seen. Each result
			// screen is reached again by touching Guard1, which fails level 1 at once.
			Time.timeScale = 0.3f;
			string restart = s.Do("click ObjectiveFail.RestartFunc");
			Assert.Contains("showAdMobInterstitial", restart);
			Assert.Contains("scene: GamePlay", restart);
			Assert.Equal(1f, Time.timeScale);
			s.Do("click Main.OkButtonForObjective", "touch PlayerCharacter Guard1");
			Assert.Contains("scene: GamePlay", s.Do("click ObjectiveFail.TimeMode"));
			s.Do("click Main.OkButtonForObjective", "touch PlayerCharacter Guard1");
			string next = s.Do("click ObjectiveFail.NextLevelButttonFunc");
			Assert.Contains("scene: LevelSelection", next);
			s.Do("click LevelSelection.LevelOne", "click Main.OkButtonForObjective", "touch PlayerCharacter Guard1");
			string home = s.Do("click ObjectiveFail.HomeButtonFunc");
			Assert.Contains("showChartboost", home);
			Assert.Contains("scene: MainMenuScene", home);
		}

		[Fact]
		public void EachMenuSceneStartsTheMusicAndButtonsClick()
		{
			var s = new Session();
			foreach (string command in new[] { "wait 2.5", "click MainMenuScript.PlayButton", "click AnimalSelection.SelectButton", "click LevelSelection.LevelOne" })
			{
				s.Do(command, "wait 0.1");
				// LevelCount stays 0 until a level starts, so only the menu scenes are checked for
				// music.
				if (StaticVariables.LevelCount == 0) Assert.True(Music().isPlaying, command);
			}
			s.Do("click Main.OkButtonForObjective", "touch PlayerCharacter Guard1", "wait 0.1");
			Assert.True(Music().isPlaying);
			s.Do("click ObjectiveFail.NextLevelButttonFunc", "wait 0.1");
			// The click source is idle on arrival at level selection and plays after a garage
			// button press.
			AudioSource click = Click();
			Assert.False(click.isPlaying);
			s.Do("click LevelSelection.backbtnfun", "wait 0.1");
			s.Do("click AnimalSelection.FarwardPressed");
			Assert.True(Click().isPlaying);
		}

		/// <summary>
		/// The music is the first AudioSource on Main Camera.
		/// </summary>
		static AudioSource Music() { return Session.Get("Main Camera").GetComponent<AudioSource>(); }

		static AudioSource Click()
		{
			var script = Session.Get<AudioScript>("Main Camera");
			// Reads AudioScript's private buttonClickSource field by reflection. If the field is
			// renamed, GetField returns null and this line throws.
			return (AudioSource)typeof(AudioScript).GetField("buttonClickSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script);
		}
	}
}
