/*
 * Plays the flow from the menus into a level and the level mechanics (timer, pause, control
 * choice, driving, boarding, objectives, completion rewards and police) through Session commands.
 * Scene loads are checked in Do's output, and state in PlayerPrefs, StaticVariables and named
 * objects. The first test walks the menus from a new Session; the rest start at a level. The
 * driving checks rest on VehicleControl's constants: each second moves the car accel * 20 units
 * and turns it steer * 45 degrees, and it turns only while accel is nonzero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class LevelTests
	{
		[Fact]
		public void LevelStartsWithThePickedCarAtItsPlaceAndOnlyItsOwnRoot()
		{
			var s = new Session();
			// After the 2.5-second opening wait, two forward presses move from car 1 to car 3,
			// which is bought and selected. Storing 3 unlocked levels lets LevelThree start.
			s.Do("wait 2.5", "click MainMenuScript.PlayButton", "click AnimalSelection.FarwardPressed", "click AnimalSelection.FarwardPressed",
				"click AnimalSelection.BuyButtonFunc", "click AnimalSelection.SelectButton");
			PlayerPrefs.SetInt("UnlockedLevels", 3);
			s.Do("click LevelSelection.LevelThree", "wait 0.1");
			// Only the chosen car and only Level3's root are active. The car sits at Pos1 and the
			// player at Pos0.
			Assert.Equal(new[] { false, false, true, false }, new[] { 1, 2, 3, 4 }.Select(i => Session.Get("Car" + i).activeSelf));
			Assert.Equal(Session.Get("Pos1").transform.position.ToString(), Session.Get("Car3").transform.position.ToString());
			Assert.Equal(Session.Get("Pos0").transform.position.ToString(), Session.Get("PlayerCharacter").transform.position.ToString());
			Assert.Equal(new[] { 3 }, Enumerable.Range(1, 10).Where(i => Session.Get("Level" + i).activeSelf));
			Assert.Equal("Drive the car at specific point", Session.Get<Text>("ObjText").text);
			Assert.Equal("kidnap a drug dealer and take to your place", Session.Get<Text>("Obj2Text").text);
			// Time is stopped while the objective panel is up, so TimeText must not change over a
			// one-second wait. The OK button restarts time and hides the panel.
			Assert.Equal(0f, Time.timeScale);
			string held = Session.Get<Text>("TimeText").text;
			s.Do("wait 1");
			Assert.Equal(held, Session.Get<Text>("TimeText").text);
			s.Do("click Main.OkButtonForObjective", "wait 0.1");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Session.Get("Objective").activeSelf);
		}

		[Fact]
		public void TimerCountsDownAndFailsTheLevelOnceAtZero()
		{
			var s = Session.AtLevel(1, false);
			Assert.Equal("Go,Drive the car at specific point", Session.Get<Text>("ObjText").text);
			// The timer shows 04:59 at once and 03:59 after 60.5 seconds. The extra 240 seconds
			// run past zero, and the fail scene must load exactly once rather than on every step
			// after.
			Assert.Equal("04:59", Session.Get<Text>("TimeText").text);
			s.Do("click Main.OkButtonForObjective", "wait 60.5");
			Assert.Equal("03:59", Session.Get<Text>("TimeText").text);
			string end = s.Do("wait 240");
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(end, "scene: ObjectiveFail"));
		}

		[Fact]
		public void PauseFreezesAndResumeRestartNextAndHomeLeave()
		{
			var s = Session.AtLevel(2);
			// Pause stops time and hides Buttons, and Resume restores both.
			s.Do("click Main.PausePressed", "wait 0.1");
			Assert.Equal(0f, Time.timeScale);
			Assert.False(Session.Get("Buttons").activeSelf);
			s.Do("click Main.ResumeFunc", "wait 0.1");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Session.Get("Buttons").activeSelf);
			// Restart reloads GamePlay on the same level, since Level2 is active again. Next leads
			// to LevelSelection, and Home leads to MainMenuScene with the time scale reset to 1.
			Assert.Contains("scene: GamePlay", s.Do("click Main.PausePressed", "click Main.RestartFunc"));
			s.Do("wait 0.1");
			Assert.True(Session.Get("Level2").activeSelf);
			Assert.Contains("scene: LevelSelection", s.Do("click Main.OkButtonForObjective", "wait 0.1", "click Main.PausePressed", "click Main.NextLevelButttonFunc"));
			s.Do("click LevelSelection.LevelTwo", "wait 0.1", "click Main.OkButtonForObjective", "wait 0.1", "click Main.PausePressed");
			Assert.Contains("scene: MainMenuScene", s.Do("click Main.HomeButtonFunc"));
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void ControlChoiceShowsEachChoicesPanel()
		{
			var s = Session.AtLevel(1);
			// Each choice closes the selection panel, which had stopped time. Steering and
			// ButtonControl each show for their own choice, tilt shows neither, and each choice
			// raises its own flag.
			s.Do("click Main.ControlPressed", "wait 0.1");
			Assert.True(Session.Get("ControlSelection").activeSelf);
			Assert.Equal(0f, Time.timeScale);
			s.Do("click Main.StringFunc", "wait 0.1");
			Assert.True(Session.Get("Steering").activeSelf);
			Assert.False(Session.Get("ButtonControl").activeSelf);
			Assert.False(Session.Get("ControlSelection").activeSelf);
			Assert.True(StaticVariables.isObjective);
			Assert.Equal(1f, Time.timeScale);
			s.Do("click Main.ControlPressed", "click Main.ButtonFunc");
			Assert.True(Session.Get("ButtonControl").activeSelf);
			Assert.False(Session.Get("Steering").activeSelf);
			Assert.True(StaticVariables.IsButton);
			s.Do("click Main.ControlPressed", "click Main.TiltFunc");
			Assert.False(Session.Get("ButtonControl").activeSelf);
			Assert.False(Session.Get("Steering").activeSelf);
			Assert.True(StaticVariables.IsTilt);
		}

		[Fact]
		public void DriveButtonsDriveSteerAndReverseTheActiveCar()
		{
			var s = Session.AtLevel(1);
			s.Board();
			var car = Session.Get<VehicleControl>("Car1");
			// Speed gives accel 0.5, so one second moves the car 0.5 * 20 * 1 = 10 units along z.
			// Release returns accel to 0.
			s.Do("down Speed");
			Assert.Equal(0.5f, car.accel);
			s.Do("wait 1", "up Speed");
			Assert.Equal(0f, car.accel);
			Assert.Equal(10f, car.transform.position.z, 2);
			// Right is steer 1. One second at accel 0.5 turns the car 45 degrees, so the yaw must
			// fall between 10 and 90 and the car must drift past x = 4.5.
			s.Do("down Right");
			Assert.Equal(1f, car.steer);
			s.Do("down Speed", "wait 1", "up Speed", "up Right");
			Assert.Equal(0f, car.steer);
			Assert.True(car.transform.position.x > 4.5f);
			Assert.True(car.transform.eulerAngles.y > 10f && car.transform.eulerAngles.y < 90f);
			// Left for another second turns the car back by 45 degrees, bringing the yaw near 0 or
			// its 360 wrap.
			s.Do("down Left", "down Speed", "wait 1", "up Speed", "up Left");
			Assert.True(car.transform.eulerAngles.y < 1f || car.transform.eulerAngles.y > 359f);
			Vector3 before = car.transform.position;
			// Back is accel -0.3, so one second moves the car -0.3 * 20 = -6 units along z.
			s.Do("down Back", "wait 1");
			Assert.Equal(-0.3f, car.accel);
			Assert.Equal(before.z - 6f, car.transform.position.z, 1);
			s.Do("up Back", "wait 0.1");
			Assert.Equal(0f, car.accel);
		}

		[Fact]
		public void CarGateBoardsAndLeavesTheCarAndRepairSetsItUpright()
		{
			var s = Session.AtLevel(1);
			Assert.False(Session.Get("CarGate").activeSelf);
			// Staying by Car1 shows CarGate and hides the car's marker. Its button swaps the
			// player for the car's controls, camera and repair button, and it frees the car's
			// Rigidbody.
			s.Do("stay PlayerCharacter Car1", "wait 0.1");
			Assert.True(Session.Get("CarGate").activeSelf);
			Assert.False(Session.Get("Car1Marker").activeSelf);
			s.Do("click Main.CarGateButtonFunc");
			Assert.False(Session.Get("PlayerCharacter").activeSelf);
			Assert.True(Session.Get("CarControl").activeSelf && Session.Get("CarCamera").activeSelf && Session.Get("CarRepairButton").activeSelf);
			Assert.False(Session.Get("PlayerCam").activeSelf);
			Assert.False(Session.Get<Rigidbody>("Car1").isKinematic);
			Assert.True(Session.Get<VehicleControl>("Car1").enabled);
			s.Do("wait 0.1", "down Speed", "wait 1", "up Speed");
			// Repair resets a tilt of (0, 30, 80) to (0, 180, 0), so it sets yaw 180 rather than
			// keeping 30.
			Session.Get("Car1").transform.rotation = Quaternion.Euler(0, 30, 80);
			s.Do("click Main.RepearCarFunc");
			Vector3 upright = Session.Get("Car1").transform.eulerAngles;
			Assert.Equal(0f, upright.x, 1);
			Assert.Equal(180f, upright.y, 1);
			Assert.Equal(0f, upright.z, 1);
			// Leaving puts the player at Car1ExitSpot and locks the car again. CarGate hides only
			// after the player leaves the trigger.
			s.Do("click Main.CarGateButtonFunc");
			Assert.True(Session.Get("PlayerCharacter").activeSelf);
			Assert.Equal(Session.Get("Car1ExitSpot").transform.position.ToString(), Session.Get("PlayerCharacter").transform.position.ToString());
			Assert.True(Session.Get<Rigidbody>("Car1").isKinematic);
			Assert.False(Session.Get<VehicleControl>("Car1").enabled);
			Assert.False(Session.Get("CarControl").activeSelf);
			s.Do("leave PlayerCharacter Car1", "wait 0.1");
			Assert.False(Session.Get("CarGate").activeSelf);
		}

		[Fact]
		public void PointOpensTheSecondObjectiveAndThePartnerBoards()
		{
			var s = Session.AtLevel(1);
			s.Board();
			// Touching Point1 stops and locks the car and stops time behind Objective2. Confirming
			// it walks Partner1 at least 1.5 units nearer the car within a second.
			s.Do("down Speed", "wait 1", "up Speed", "touch Car1 Point1");
			Assert.False(Session.Get<VehicleControl>("Car1").enabled);
			Assert.True(Session.Get<Rigidbody>("Car1").isKinematic);
			Assert.True(Session.Get("Objective2").activeSelf);
			Assert.False(Session.Get("Point1").activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Vector3 start = Session.Get("Partner1").transform.position;
			s.Do("click Main.OkButtonSecondObjFunc", "wait 1");
			Assert.False(Session.Get("Objective2").activeSelf);
			Assert.True(Session.Get("Marker1").activeSelf);
			Assert.True(Session.Get<Animation>("Partner1").IsPlaying("Walk"));
			Vector3 walked = Session.Get("Partner1").transform.position;
			Assert.True(Vector3.Distance(walked, Session.Get("Car1").transform.position) < Vector3.Distance(start, Session.Get("Car1").transform.position) - 1.5f);
			// Boarding takes between 0.4 and 0.6 seconds. At 0.4 the partner still shows and
			// Car1Driver is hidden; by 0.6 the partner is gone and driving, the parking area and
			// the arrow are back.
			s.Do("touch Partner1 Car1", "wait 0.4");
			Assert.True(Session.Get("Partner1").activeSelf);
			Assert.False(Session.Get("Car1Driver").activeSelf);
			s.Do("wait 0.2");
			Assert.False(Session.Get("Partner1").activeSelf);
			Assert.True(Session.Get("ParkingArea1").activeSelf);
			Assert.True(Session.Get("CarControl").activeSelf && Session.Get("Aceel").activeSelf);
			Assert.True(Session.Get<VehicleControl>("Car1").enabled);
			Assert.True(StaticVariables.ArrowCheck);
		}

		[Fact]
		public void DropPointCompletesTheLevelUnlocksTheNextAndPays()
		{
			var s = Session.AtLevel(2);
			s.Board();
			s.Do("touch Car1 Point2", "click Main.OkButtonSecondObjFunc", "click Main.CarGateButtonFunc", "touch PlayerCharacter Kidnap2");
			// Within 2.9 seconds of dropping at CarDrop2, level 3 is unlocked and credits are at
			// 10000. Success loads 0.2 seconds later and adds 4000, for 14000.
			s.Do("wait 0.1", "touch Kidnap2 Car1", "wait 0.6", "touch Car1 CarDrop2", "wait 2.9");
			Assert.False(Session.Get("CarControl").activeSelf);
			Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.Equal(10000, PlayerPrefs.GetInt("PurchaseCar"));
			string success = s.Do("wait 0.2");
			Assert.Contains("scene: ObjectiveSuccess", success);
			Assert.Equal(14000, PlayerPrefs.GetInt("PurchaseCar"));
			Assert.Contains("scene: LevelSelection", s.Do("click ObjectiveFail.NextLevelButttonFunc"));
		}

		[Fact]
		public void LevelsFourAndSevenNeedASecondCount()
		{
			var s = Session.AtLevel(4);
			s.Board();
			// On level 4 the car drop alone keeps the scene at GamePlay. Touching Cube4 as well
			// unlocks level 5, and success follows.
			s.Do("touch Car1 CarDrop4", "wait 4");
			Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.Equal("GamePlay", EngineHost.SceneName);
			s.Do("click Main.CarGateButtonFunc", "touch PlayerCharacter Cube4", "wait 2.9");
			Assert.False(Session.Get("Cube4").activeSelf);
			Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.Contains("scene: ObjectiveSuccess", s.Do("wait 0.2"));
		}

		[Fact]
		public void LevelNineCountsFourPlacesOnFootAfterThePartnersDrop()
		{
			var s = Session.AtLevel(9);
			s.Board();
			// Level 9 needs the drop plus four cubes. With three cubes, 2 seconds pass without
			// success, and the fourth unlocks level 10 within 1.4 seconds.
			s.Do("touch Car1 Point9", "click Main.OkButtonSecondObjFunc", "wait 0.1", "touch Partner9 Car1", "wait 0.6", "touch Car1 CarDrop9",
				"click Main.CarGateButtonFunc", "touch PlayerCharacter CubeA9", "touch PlayerCharacter CubeB9", "touch PlayerCharacter CubeC9", "wait 2");
			Assert.False(Session.Get("Partner9").activeSelf);
			Assert.True(Session.Get("Marker9").activeSelf);
			Assert.Equal("GamePlay", EngineHost.SceneName);
			s.Do("touch PlayerCharacter CubeD9", "wait 1.4");
			Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
			Assert.Contains("scene: ObjectiveSuccess", s.Do("wait 0.2"));
		}

		[Fact]
		public void TheLastLevelUnlocksNothingMore()
		{
			var s = Session.AtLevel(10);
			s.Board();
			// On level 10 success still loads, but UnlockedLevels stays at 10.
			s.Do("touch Car1 PersionCar10", "wait 1.4");
			Assert.Equal("GamePlay", EngineHost.SceneName);
			Assert.Contains("scene: ObjectiveSuccess", s.Do("wait 0.2"));
			Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
		}

		[Fact]
		public void PoliceAreaBustsTheCarAndTheFootPlayer()
		{
			var s = Session.AtLevel(6);
			s.Board();
			// The police area busts the car, showing BustedImage and failing a second later, and
			// it fails a player on foot at once.
			s.Do("touch Car1 PoliceArea6");
			Assert.True(Session.Get("BustedImage").activeSelf);
			Assert.Contains("scene: ObjectiveFail", s.Do("wait 1"));
			s = Session.AtLevel(6);
			Assert.Contains("scene: ObjectiveFail", s.Do("touch PlayerCharacter PoliceArea6"));
		}

		[Fact]
		public void PoliceChaseTheCarAfterTenSecondsAndBustOnContact()
		{
			var s = Session.AtLevel(5);
			Vector3 start = Session.Get("PoliceCar5").transform.position;
			// PoliceCar5 holds still for 9.8 seconds, then closes in on Car1 by more than 5 units
			// within the next second.
			s.Do("wait 9.8");
			Assert.Equal(start.ToString(), Session.Get("PoliceCar5").transform.position.ToString());
			s.Do("wait 1");
			Vector3 car = Session.Get("Car1").transform.position;
			Assert.True(Vector3.Distance(Session.Get("PoliceCar5").transform.position, car) < Vector3.Distance(start, car) - 5);
			Session.Get("Car1").transform.rotation = Quaternion.Euler(0, 45, 0);
			// A bust at yaw 45 tilts the car to z 325, slows time to 0.3 and removes the controls.
			// The fail scene follows within 1.1 seconds, with time back at 1.
			s.Do("touch PoliceCar5 Car1");
			Assert.Equal(0.3f, Time.timeScale);
			Assert.True(Session.Get("BustedImage").activeSelf);
			Assert.False(Session.Get("CarControl").activeSelf);
			Assert.Equal(new Vector3(0, 45, 325).ToString(), Session.Get("Car1").transform.eulerAngles.ToString());
			Assert.Contains("scene: ObjectiveFail", s.Do("wait 1.1"));
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
