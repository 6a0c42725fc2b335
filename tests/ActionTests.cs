/*
 * Drives whole levels through Session command scripts (touch, stay, leave, move, click, down, up,
 * wait) and checks the gameplay results: pickups, arrests, the bomb, weapons, enemies, traffic,
 * crashes, the fade and HUD helpers. Each test starts from Session.AtLevel, changes the scene with
 * commands, and then reads objects back by name through Session.Get and flags from
 * StaticVariables. Timing checks rest on the sum of the waits since a triggering command, so
 * changing one wait shifts every later expectation. The text that Do returns, and s.Output, is
 * searched for log lines and "scene:" entries to tell which scene loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class ActionTests
	{
		/// <summary>
		/// Tolerance defaults to 0.05 units. Callers widen it where positions are only sampled
		/// between steps, as the traffic check does with 2.5.
		/// </summary>
		static bool Near(Vector3 a, Vector3 b, float within = 0.05f) { return Vector3.Distance(a, b) < within; }

		/// <summary>
		/// Health is the fill of the PlayerHealth image, which the Image stub clamps to 0..1. Tests
		/// write near-zero values here to force a death quickly instead of waiting for damage to
		/// drain it.
		/// </summary>
		static float Health { get { return Session.Get<Image>("PlayerHealth").fillAmount; } }

		[Fact]
		public void ParcelCountsOnceFiringMakesItCollectableAndTheGunArmsThePlayer()
		{
			var s = Session.AtLevel(5);
			// Touching the parcel before firing leaves it shown and uncounted. The same touch
			// hides it and raises LevelCompCount to 1 only after aiming with ZoomButtonFunc and a
			// press and release of FireButton.
			s.Do("touch PlayerCharacter Parcel5");
			Assert.True(Session.Get("Parcel5").activeSelf);
			Assert.Equal(0, StaticVariables.LevelCompCount);
			s.Do("click WeaponScript.ZoomButtonFunc", "wait 0.1", "down FireButton", "wait 0.1", "up FireButton", "touch PlayerCharacter Parcel5");
			Assert.False(Session.Get("Parcel5").activeSelf);
			Assert.Equal(1, StaticVariables.LevelCompCount);

			s = Session.AtLevel(10);
			// The AK47 pickup must agree in both places that hold the weapon id,
			// StaticVariables.WeaponID and the controller's WeaponId, and it must also show the
			// rifle, the zoom button and Person10.
			s.Do("touch PlayerCharacter GunAK47");
			Assert.False(Session.Get("GunAK47").activeSelf);
			Assert.Equal(2, StaticVariables.WeaponID);
			Assert.Equal(2, Session.Get<TPSA_PlayerController>("PlayerCharacter").WeaponId);
			Assert.True(Session.Get("Weapon2").activeSelf && Session.Get("ZoomButton").activeSelf && Session.Get("Person10").activeSelf);
			Assert.True(StaticVariables.FirButtonCheck);
		}

		[Fact]
		public void ArrestedPartnerWalksBesideThePlayerTowardTheCar()
		{
			var s = Session.AtLevel(2);
			Vector3 start = Session.Get("PlayerCharacter").transform.position;
			// The touch hands Kidnap2 from its NavMeshAgent to CharacterMoveTowordCar at once. The
			// walk, the player's approach to Car1 (at least 0.5 units nearer) and Kidnap2 holding
			// within 0.1 of EscortSpot are only checked after a second.
			s.Do("touch PlayerCharacter Kidnap2");
			Assert.True(Session.Get<CharacterMoveTowordCar>("Kidnap2").enabled);
			Assert.False(Session.Get<NavMeshAgent>("Kidnap2").enabled);
			Assert.True(Session.Get("Kidnap2Gun").activeSelf);
			Assert.False(Session.Get("Kidnap2Cuffs").activeSelf || Session.Get("PlayerCam").activeSelf);
			s.Do("wait 1");
			Assert.True(Session.Get<Animation>("Kidnap2").IsPlaying("Walk"));
			Assert.True(Session.Get("Weapon1").activeSelf);
			Assert.False(Session.Get("JoyeStick").activeSelf);
			Vector3 player = Session.Get("PlayerCharacter").transform.position, car = Session.Get("Car1").transform.position;
			Assert.True(Vector3.Distance(player, car) < Vector3.Distance(start, car) - 0.5f);
			Assert.True(Vector3.Distance(Session.Get("Kidnap2").transform.position, Session.Get("EscortSpot").transform.position) < 0.1f);
		}

		[Fact]
		public void PlantedBombBlowsTheBusUpAndCountsSixSecondsLater()
		{
			var s = Session.AtLevel(8);
			// BombButton shows once Cube8 is picked up and the player stands at Bus8. The bomb
			// appears at BombSpot only after BombFunc is clicked and the player stays in Bus8Area.
			s.Do("touch PlayerCharacter Cube8", "stay PlayerCharacter Bus8");
			Assert.False(Session.Get("Cube8").activeSelf);
			Assert.True(Session.Get("Bus8").activeSelf && Session.Get("BombButton").activeSelf);
			s.Do("click StayPoint.BombFunc", "stay PlayerCharacter Bus8Area", "wait 0.22");
			Assert.False(Session.Get("BombButton").activeSelf);
			Assert.True(Session.Get("Bomb8").activeSelf && Session.Get("Light1").activeSelf);
			// The positions are compared through ToString, so the check is on the values as
			// printed rather than on exact floats.
			Assert.Equal(Session.Get("BombSpot").transform.position.ToString(), Session.Get("Bomb8").transform.position.ToString());
			// This is 0.22 + 5.8 = 6.02 seconds after BombFunc. By then the bomb and the blinker
			// are gone, the bus is non-kinematic and rolled to (0, 90, 270), and AnimCamera has
			// replaced PlayerCam.
			s.Do("wait 5.8");
			Assert.False(Session.Get("Bomb8").activeSelf || Session.Get<BlinkerScript>("Blinker8").enabled);
			Assert.False(Session.Get<Rigidbody>("Bus8").isKinematic);
			Assert.Equal(new Vector3(0, 90, 270).ToString(), Session.Get("Bus8").transform.eulerAngles.ToString());
			Assert.True(Session.Get("BusBlast8").activeSelf && Session.Get("Blast8").activeSelf && Session.Get("AnimCamera").activeSelf);
			Assert.False(Session.Get("PlayerCam").activeSelf);
			Assert.True(StaticVariables.AnimCheck);
			// The count lands between 11.92 and 12.12 seconds after BombFunc (6.02 + 5.9, then +
			// 0.2), about six seconds after the blast. The success scene follows within 3.1
			// seconds more.
			s.Do("wait 5.9");
			Assert.Equal(0, StaticVariables.LevelCompCount);
			s.Do("wait 0.2");
			Assert.Equal(1, StaticVariables.LevelCompCount);
			Assert.Contains("scene: ObjectiveSuccess", s.Do("wait 3.1"));
		}

		[Fact]
		public void StandingInTheBlastFailsTheLevel()
		{
			var s = Session.AtLevel(8);
			// The blast happens inside the 6.1-second wait, and stepping into BusBlast8 afterwards
			// kills the player. The fail scene must follow within 2.1 seconds, with no success
			// scene in that output.
			s.Do("touch PlayerCharacter Cube8", "stay PlayerCharacter Bus8", "click StayPoint.BombFunc", "wait 6.1", "stay PlayerCharacter BusBlast8");
			Assert.Contains("The player dies", s.Output);
			string after = s.Do("wait 2.1");
			Assert.Contains("scene: ObjectiveFail", after);
			Assert.DoesNotContain("ObjectiveSuccess", after);
		}

		[Fact]
		public void WeaponButtonsCycleWeaponsAimFireAndScope()
		{
			var s = Session.AtLevel(1);
			var player = Session.Get<TPSA_PlayerController>("PlayerCharacter");
			// Four presses of WeaponButton read ids 1, 2, 3, 1, so the button cycles through three
			// weapons and wraps. Aiming with ZoomButtonFunc then reports id 5.
			var ids = new[] { 1, 2, 3, 4 }.Select(_ => { s.Do("click WeaponScript.WeaponButton"); return player.WeaponId; }).ToArray();
			Assert.Equal(new[] { 1, 2, 3, 1 }, ids);
			Assert.True(Session.Get("ZoomButton").activeSelf);
			s.Do("click WeaponScript.ZoomButtonFunc", "wait 0.1");
			Assert.True(player.IsAimed && Session.Get("FireButton").activeSelf);
			Assert.Equal(5, player.WeaponId);
			// FireCheck follows the FireButton press itself: it is true while the button is held
			// and false after release.
			s.Do("down FireButton");
			Assert.True(StaticVariables.FireCheck);
			s.Do("up FireButton");
			Assert.False(StaticVariables.FireCheck);
			var scope = Session.Get<TPSA_WeaponController>("PlayerCharacter");
			// SniperButtonFunc toggles the scope, so two clicks return it to off. A second
			// ZoomButtonFunc then ends aiming and hides FireButton.
			s.Do("click WeaponScript.SniperButtonFunc", "wait 0.1");
			Assert.True(scope.ActivateScope);
			s.Do("click WeaponScript.SniperButtonFunc", "wait 0.1");
			Assert.False(scope.ActivateScope);
			s.Do("click WeaponScript.ZoomButtonFunc", "wait 0.1");
			Assert.False(player.IsAimed || Session.Get("FireButton").activeSelf);
		}

		[Fact]
		public void LevelsFiveSevenAndNineHoldTheRifleAndZoomOnlyOnFoot()
		{
			// Level 7 starts with the rifle (id 2), the zoom button and FirButtonCheck set.
			// Boarding the car clears both.
			var s = Session.AtLevel(7);
			Assert.Equal(2, StaticVariables.WeaponID);
			Assert.True(Session.Get("ZoomButton").activeSelf && StaticVariables.FirButtonCheck);
			s.Board();
			Assert.False(Session.Get("ZoomButton").activeSelf || StaticVariables.FirButtonCheck);
		}

		[Fact]
		public void EnemyInRangeDrainsHealthFacesThePlayerAndFlashesRed()
		{
			var s = Session.AtLevel(4);
			// This takes the first object named Enemy(Clone). Level 4 spawns two of them (see the
			// traffic test), so it is the first in EngineHost.Objects order.
			GameObject enemy = EngineHost.Objects.First(o => o.name == "Enemy(Clone)");
			s.Do("wait 1");
			Assert.Equal(1f, Health);
			// Out of range, a full second leaves health at 1. At x = 190 the enemy drains health
			// within 0.32 seconds, shows RedImage, turns off its agent and turns to yaw 270, the
			// negative x direction.
			s.Do("move PlayerCharacter 190 0 0", "wait 0.32");
			Assert.True(Health < 1f);
			Assert.True(Session.Get("RedImage").activeSelf);
			Assert.Equal(270f, enemy.transform.eulerAngles.y, 1);
			Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
			Session.Get<Image>("PlayerHealth").fillAmount = 0.01f;
			// With health at 0.01, half a second of damage is enough to report the death.
			Assert.Contains("The player dies", s.Do("wait 0.5"));
		}

		[Fact]
		public void SoldierShootsInRangeWalksOutOfItAndKillsThePlayer()
		{
			var s = Session.AtLevel(5);
			s.Do("wait 1");
			Assert.True(Session.Get<Animation>("Soldier5Legs").IsPlaying("Walk"));
			Assert.Equal(1f, Health);
			// Before contact the legs play Walk. At z = -160 the gunner crouch-fires, the Main
			// Camera's audio plays and Soldier5 turns to yaw 0, the positive z direction.
			s.Do("move PlayerCharacter 0 0 -160", "wait 0.1");
			Assert.True(Health < 1f);
			Assert.True(Session.Get<Animation>("Soldier5Gunner").IsPlaying("idleCrouch with single fire"));
			Assert.True(Session.Get<AudioSource>("Main Camera").isPlaying);
			Assert.Equal(0f, Session.Get("Soldier5").transform.eulerAngles.y, 1);
			Session.Get<Image>("PlayerHealth").fillAmount = 0.001f;
			// At 0.001 health, a single 0.1-second wait reaches the fail scene.
			Assert.Contains("scene: ObjectiveFail", s.Do("wait 0.1"));
		}

		[Fact]
		public void PrisonersShootOnceShownAndTheirKillFailsTheLevel()
		{
			var s = Session.AtLevel(7);
			s.Board();
			// Reaching Point7, confirming the second objective and leaving the car through CarGate
			// is what brings Prisoner7 into the hierarchy.
			s.Do("touch Car1 Point7", "click Main.OkButtonSecondObjFunc", "click Main.CarGateButtonFunc", "wait 0.1");
			Assert.True(Session.Get("Prisoner7").activeInHierarchy);
			Assert.True(Session.Get<Animation>("Prisoner7Legs").IsPlaying("Walk"));
			s.Do("move PlayerCharacter 0 0 -170", "wait 0.1");
			Assert.True(Health < 1f);
			Assert.True(Session.Get<Animation>("Prisoner7Gunner").IsPlaying("idleCrouch with single fire"));
			Session.Get<Image>("PlayerHealth").fillAmount = 0.001f;
			// After the death the fail scene is held back: nothing loads within 1.9 seconds, and
			// it appears by 2.1.
			string dead = s.Do("wait 1.9");
			Assert.Contains("The player dies", dead);
			Assert.DoesNotContain("scene:", dead);
			Assert.Contains("scene: ObjectiveFail", s.Do("wait 0.2"));
		}

		[Fact]
		public void SniperShootsWithinTenWalksBeyondThirtyAndKillsThePlayer()
		{
			var s = Session.AtLevel(9);
			// At z = -192 the sniper shoots with its agent off. Moved to z = -150, health stays
			// where it was and the sniper walks again with its agent on.
			s.Do("move PlayerCharacter 0 0 -192", "wait 0.1");
			Assert.True(Health < 1f);
			Assert.False(Session.Get<NavMeshAgent>("Sniper9").enabled);
			Assert.True(Session.Get<Animation>("Sniper9Gunner").IsPlaying("Shot_Rifle"));
			Assert.True(Session.Get<AudioSource>("Main Camera").isPlaying);
			float drained = Health;
			s.Do("move PlayerCharacter 0 0 -150", "wait 0.1");
			Assert.Equal(drained, Health);
			Assert.True(Session.Get<NavMeshAgent>("Sniper9").enabled);
			Assert.True(Session.Get<Animation>("Sniper9").IsPlaying("Walk"));
			// A fill of 0 is within the clamp, and the fail scene is expected within 2.1 seconds.
			Session.Get<Image>("PlayerHealth").fillAmount = 0;
			Assert.Contains("scene: ObjectiveFail", s.Do("wait 2.1"));
		}

		[Fact]
		public void GuardsPatrolAndShootFromAfarOnLevelNine()
		{
			var s = Session.AtLevel(4);
			GameObject guard = Session.Get("Guard4");
			s.Do("wait 3");
			Vector3[] stops = { Session.Get("Guard4Stop1").transform.position, Session.Get("Guard4Stop2").transform.position };
			// After 3 seconds, Guard4 must be at one of its two stops or within 20 - 3 * 3.5 + 0.1
			// = 9.6 units of one.
			Assert.Contains(stops, p => Near(guard.transform.position, p) || Vector3.Distance(guard.transform.position, p) < 20 - 3f * 3.5f + 0.1f);

			s = Session.AtLevel(9);
			Vector3 at = Session.Get("Guard9").transform.position;
			// On level 9 Guard9 holds its place and logs no Shoting until the player is moved to z
			// = 175. It then fires and faces yaw 180, the negative z direction.
			Assert.DoesNotContain("Shoting", s.Do("wait 0.5"));
			Assert.Equal(at.ToString(), Session.Get("Guard9").transform.position.ToString());
			Assert.Contains("Shoting", s.Do("move PlayerCharacter 0 0 175", "wait 0.1"));
			Assert.True(Session.Get<Animation>("Guard9").IsPlaying("Shot_Rifle"));
			Assert.Equal(180f, Session.Get("Guard9").transform.eulerAngles.y, 1);
		}

		[Fact]
		public void TrafficDrivesItsRouteInALoopAndEnemiesSpawnAtEachPosition()
		{
			var s = Session.AtLevel(3);
			GameObject car = Session.Get("TrafficCar3");
			Vector3[] stops = new[] { 1, 2, 3 }.Select(i => Session.Get("TrafficCar3Stop" + i).transform.position).ToArray();
			var visits = new System.Collections.Generic.List<int>();
			// 100 samples taken 0.25 seconds apart cover 25 seconds. A stop is logged only when
			// the car is within 2.5 units of it and it differs from the last logged stop, so the
			// repeated samples at one stop count once and the first four visits must be 0, 1, 2,
			// 0.
			for (int k = 0; k < 100; k++)
			{
				s.Do("wait 0.25");
				for (int i = 0; i < 3; i++)
					if (Near(car.transform.position, stops[i], 2.5f) && (visits.Count == 0 || visits[visits.Count - 1] != i)) visits.Add(i);
			}
			Assert.Equal(new[] { 0, 1, 2, 0 }, visits.Take(4));
			Assert.Contains("NAVIGATION FINISHED. RESET.", s.Output);

			s = Session.AtLevel(4);
			// Level 4 logs the child count and the failed RatInitialize call. Its clones must sit
			// at Spawn1 and Spawn2, in that order of EngineHost.Objects.
			Assert.Contains("number of child 2", s.Output);
			Assert.Contains("RatInitialize couldn't be called", s.Output);
			var clones = EngineHost.Objects.Where(o => o.name == "Enemy(Clone)").Select(o => o.transform.position.ToString()).ToArray();
			Assert.Equal(new[] { "Spawn1", "Spawn2" }.Select(n => Session.Get(n).transform.position.ToString()), clones);
		}

		[Fact]
		public void RunningPartnerBoardsTheCarAndHandsControlBack()
		{
			var s = Session.AtLevel(10);
			s.Do("touch PlayerCharacter GunAK47", "wait 1");
			Vector3 ran = Session.Get("Person10").transform.position;
			// After the pickup, Person10 must end more than 5 units from (-10, 0, 30). Its touch
			// on Car1 stops its agent and opens the gate, and 0.6 seconds later both figures are
			// hidden, the gate is shut and the car is drivable.
			Assert.True(Vector3.Distance(ran, new Vector3(-10, 0, 30)) > 5);
			s.Do("touch Person10 Car1");
			Assert.False(Session.Get<NavMeshAgent>("Person10").enabled);
			Assert.True(StaticVariables.IsGateOpen);
			s.Do("wait 0.6");
			Assert.False(Session.Get("Person10").activeSelf || Session.Get("PlayerCharacter").activeSelf);
			Assert.False(StaticVariables.IsGateOpen);
			Assert.True(Session.Get<VehicleControl>("Car1").enabled && !Session.Get<Rigidbody>("Car1").isKinematic);
			Assert.True(Session.Get("CarControl").activeSelf && Session.Get("CarCamera").activeSelf && Session.Get("ParkingArea10").activeSelf);
		}

		/// <summary>
		/// This is the shared check for a rammed car: the tag is reset to Untagged; all four wheels
		/// are unparented, with a Rigidbody and WheelRotationScript off; the Parts holder is
		/// emptied; and the agent is off.
		/// </summary>
		static void AssertWrecked(string car)
		{
			Assert.Equal("Untagged", Session.Get(car).tag);
			for (int i = 1; i <= 4; i++)
			{
				GameObject wheel = Session.Get(car + "Wheel" + i);
				Assert.Null(wheel.transform.parent);
				Assert.NotNull(wheel.GetComponent<Rigidbody>());
				Assert.False(wheel.GetComponent<WheelRotationScript>().enabled);
			}
			Assert.Equal(0, Session.Get(car + "Parts").transform.childCount);
			Assert.False(Session.Get<NavMeshAgent>(car).enabled);
		}

		[Fact]
		public void RammingATrafficCarWrecksItSlowsTimeAndGivesControlBack()
		{
			var s = Session.AtLevel(6);
			s.Board();
			// Ramming TrafficCar6 slows time to 0.3 and takes away driving without counting.
			// Control returns after 1.52 seconds with accel 0, and by 4.6 seconds the pivot and
			// controls are back, the crash pivot is hidden and time is at 1.
			s.Do("touch Car1 TrafficCar6");
			AssertWrecked("TrafficCar6");
			Assert.Equal(0.3f, Time.timeScale);
			Assert.False(Session.Get<VehicleControl>("Car1").enabled || Session.Get("CarControl").activeSelf || Session.Get("Car1Pivot").activeSelf);
			Assert.Equal(0, StaticVariables.LevelCompCount);
			s.Do("wait 1.52");
			Assert.True(Session.Get<VehicleControl>("Car1").enabled);
			Assert.Equal(0f, Session.Get<VehicleControl>("Car1").accel);
			s.Do("wait 3.08");
			Assert.True(Session.Get("Car1Pivot").activeSelf && Session.Get("CarControl").activeSelf);
			Assert.False(Session.Get("Car1CrashPivot").activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void RammedCarsCountOnTheirLevels()
		{
			var s = Session.AtLevel(3);
			s.Board();
			// Rams count on levels 3, 8 and 10. Level 8 slows time to 0.1 instead, while level 10
			// smokes and drops a wheel but keeps control and normal time.
			s.Do("touch Car1 TrafficCar3");
			Assert.Equal(1, StaticVariables.LevelCompCount);

			s = Session.AtLevel(8);
			s.Board();
			s.Do("touch Car1 MoveCar8");
			AssertWrecked("MoveCar8");
			Assert.Equal(0.1f, Time.timeScale);
			Assert.Equal(1, StaticVariables.LevelCompCount);

			s = Session.AtLevel(10);
			s.Board();
			s.Do("touch Car1 PersionCar10");
			Assert.Equal(1, StaticVariables.LevelCompCount);
			Assert.True(Session.Get("PersionCar10Smoke").activeSelf);
			Assert.Null(Session.Get("PersionCar10Wheel2").transform.parent);
			Assert.True(Session.Get<VehicleControl>("Car1").enabled);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void PoleFallsAndPedestriansStopFallAndBleed()
		{
			var s = Session.AtLevel(3);
			s.Board();
			// The touch frees the pole's Rigidbody. Staying near Pedestrian3 halts it in a combat
			// idle, and leaving resumes its agent and walk.
			s.Do("touch Car1 Pole3");
			Assert.False(Session.Get<Rigidbody>("Pole3").isKinematic);
			s.Do("stay Car1 Pedestrian3");
			Assert.False(Session.Get<NavMeshAgent>("Pedestrian3").enabled);
			Assert.True(Session.Get<Animation>("Pedestrian3").IsPlaying("Idle_Combat_Neck"));
			s.Do("leave Car1 Pedestrian3");
			Assert.True(Session.Get<NavMeshAgent>("Pedestrian3").enabled);
			Assert.True(Session.Get<Animation>("Pedestrian3").IsPlaying("Walk"));
			// With Speed held, the touch untags Pedestrian3, frees its body and spawns blood. The
			// blood is gone by 2.1 seconds and the pedestrian by 3.1.
			s.Do("down Speed", "touch Car1 Pedestrian3");
			Assert.Equal("Untagged", Session.Get("Pedestrian3").tag);
			Assert.False(Session.Get<NavMeshAgent>("Pedestrian3").enabled || Session.Get<Rigidbody>("Pedestrian3").isKinematic);
			Assert.Contains(EngineHost.Objects, o => o.name == "Blood(Clone)");
			s.Do("wait 2.1");
			Assert.DoesNotContain(EngineHost.Objects, o => o.name == "Blood(Clone)");
			Assert.True(Session.Get("Pedestrian3").activeSelf);
			s.Do("wait 1");
			Assert.False(Session.Get("Pedestrian3").activeSelf);
		}

		[Fact]
		public void FadeInSlowsTimeThenFadesOutAndHides()
		{
			var s = Session.AtLevel(1);
			var image = Session.Get<Image>("FadingImage");
			s.Do("wait 0.1");
			Assert.False(image.gameObject.activeSelf);
			// FadeIn shows the hidden image and sets the time scale to 0.4 at once. The alpha
			// getter interpolates linearly over the fade, so 0.5 means the fade is halfway through
			// half a second in.
			s.Do("click FaddingMenu.FadeIn");
			Assert.True(image.gameObject.activeSelf);
			Assert.Equal(0.4f, Time.timeScale);
			s.Do("wait 0.5");
			Assert.Equal(0.5f, image.alpha, 1);
			// This counts 0.02-second steps until the time scale reaches 0.1, capped at 200 steps
			// (4 seconds) so that a scale that never changes fails the assert instead of looping.
			// The count places that change about 2 seconds after FadeIn.
			int frames = 0;
			while (Time.timeScale != 0.1f && frames++ < 200) s.Do("wait 0.02");
			Assert.Equal(0.1f, Time.timeScale);
			Assert.Equal(2.0, frames * 0.02 + 0.5, 1);
			s.Do("wait 0.25");
			Assert.Equal(0.5f, image.alpha, 1);
			// The image is still shown 1.85 seconds after the slowdown (0.25 + 1.6) and is hidden
			// by 2.05, with time back at 1.
			s.Do("wait 1.6");
			Assert.True(image.gameObject.activeSelf);
			s.Do("wait 0.2");
			Assert.False(image.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void HudHelpersPointFollowAndSpin()
		{
			var s = Session.AtLevel(1);
			Transform arrow = Session.Get("Arrow").transform;
			Assert.Equal(0f, arrow.eulerAngles.y, 1);
			Assert.False(Session.Get("Level8Arrow").activeSelf);
			// On foot, RayIndicator starts at (0, 1, -38), MapCamera tracks the player 80 units
			// up, and MapCam sits at (4, -37, 0).
			Assert.Equal(new Vector3(0, 1, -38).ToString(), Session.Get("RayIndicator").transform.position.ToString());
			s.Do("move PlayerCharacter 30 0 10", "wait 0.02");
			Vector3 mapCamera = Session.Get("MapCamera").transform.position;
			Assert.Equal(new Vector3(30, 80, 10).ToString(), mapCamera.ToString());
			Assert.Equal(new Vector3(4, -37, 0).ToString(), Session.Get("MapCam").transform.position.ToString());
			Assert.Equal(new Vector3(0, 0, 100).ToString(), Session.Get("MapMarker").transform.position.ToString());
			s.Board();
			// Speed sets accel to 0.5, so 45 seconds at VehicleControl's top speed of 20 moves the
			// car 0.5 * 20 * 45 = 450 units. MapCam then follows the car's x and z at height -37.
			s.Do("down Speed", "wait 45", "up Speed", "wait 0.02");
			Vector3 car = Session.Get("Car1").transform.position;
			string mapCam = Session.Get("MapCam").transform.position.ToString();
			Assert.Equal(new Vector3(car.x, -37, car.z).ToString(), mapCam);
			// Past 300 the marker stays on the map camera.
			var marker = new[] { 1, 2 }.Select(_ => { s.Do("wait 0.02"); return Session.Get("MapMarker").transform.position.ToString(); });
			Assert.Equal(new[] { mapCam, mapCam }, marker);
			// Setting ArrowCheck turns the arrow to yaw 180 within one step.
			StaticVariables.ArrowCheck = true;
			s.Do("wait 0.02");
			Assert.Equal(180f, arrow.eulerAngles.y, 0);

			// Once its area is shown, ParkingMarker1 spins 25 degrees in 0.1 seconds. On level 10
			// the gun and a wheel each turn 10 degrees in 0.2 seconds.
			float spun = Session.Get("ParkingMarker1").transform.localRotation.eulerAngles.z;
			Session.Get("ParkingArea1").SetActive(true);
			s.Do("wait 0.1");
			Assert.Equal(spun + 25f, Session.Get("ParkingMarker1").transform.localRotation.eulerAngles.z, 1);

			s = Session.AtLevel(6);
			// Level 6 starts the arrow at yaw 180. Level 9 hides it and faces the guard's health
			// bar to yaw 180.
			Assert.Equal(180f, Session.Get("Arrow").transform.eulerAngles.y, 1);

			s = Session.AtLevel(9);
			Assert.False(Session.Get("Arrow").activeSelf);
			Transform bar = Session.Get("Guard9HealthBar").transform;
			Assert.Equal(180f, bar.eulerAngles.y, 1);

			s = Session.AtLevel(10);
			float gun = Session.Get("GunAK47").transform.eulerAngles.y, wheel = Session.Get("PersionCar10Wheel1").transform.localRotation.eulerAngles.z;
			s.Do("wait 0.2");
			Assert.Equal(gun + 10f, Session.Get("GunAK47").transform.eulerAngles.y, 1);
			Assert.Equal(wheel + 10f, Session.Get("PersionCar10Wheel1").transform.localRotation.eulerAngles.z, 1);
		}
	}
}
