// The GamePlay scene as shared/scenes.md lays it out: the player, the four cars, the HUD, the
// cameras, the "Script" object with Main and WeaponScript, and ten level roots (Level1..Level10)
// that Main switches between, each holding its own objects. Names a player uses end in the
// level's number where each level has its own (Point1, CarDrop1, ...).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static GameHost.Scenes;

namespace GameHost
{
	/// <summary>
	/// Builds the GamePlay scene in a single Build call and keeps the objects it creates in fields,
	/// so later steps can hand them to scripts without looking them up by name.
	/// </summary>
	class GamePlayScene
	{
		/// <summary>
		/// These fields are set by Hud, Player and Cameras and read by Car, Levels, Wire and the
		/// level helpers, which is why Build runs those three first.
		/// </summary>
		GameObject buttons, carGate, carControl, aceel, steering, buttonControl, objective2, joyStick, fireButton, zoomButton;
		GameObject playerHealth, redImage, bustedImage, playerCam, carCamera, animCamera, player, playerHead;
		/// <summary>
		/// The indicator array exists before any car is built and is handed to each car's
		/// CarParkingScript in Car, while Levels fills its seven slots later; arrays are shared by
		/// reference, so every car sees the filled slots.
		/// </summary>
		GameObject[] cars, levels, indicator = new GameObject[7];
		GameObject blood;
		Text obj2Text;

		/// <summary>
		/// The order of steps matters. Cameras needs the player's transform, Car needs the HUD
		/// objects and the blood object, and Wire and Helpers look objects up by name, so they must
		/// run after Levels has made them, because Object throws when a name is missing.
		/// </summary>
		public void Build()
		{
			// The camera's own AudioSource comes before those AudioScript adds on Awake, so the legacy
			// audio property finds it.
			GameObject cam = MainCamera();
			cam.AddComponent<AudioSource>();
			var fireSound = cam.AddComponent<FireSoundScript>();
			fireSound.FireSound = new AudioClip { name = "EnemyShot", length = 0.5f };
			fireSound.Sound = cam.GetComponent<AudioSource>();

			Hud();
			Player();
			Cameras();
			// All ten level roots start inactive, so everything built under them stays inactive in
			// the hierarchy until its level root is switched on.
			levels = Enumerable.Range(1, 10).Select(i => Make("Level" + i, active: false)).ToArray();
			// Blood is made before the cars because each car's HitOtherCar receives it as
			// BloodParticals; it is then passed to MakePrefab.
			blood = Make("Blood");
			blood.AddComponent<Destorypartical>();
			EngineHost.MakePrefab(blood);
			cars = Enumerable.Range(1, 4).Select(Car).ToArray();
			GameObject script = Make("Script");
			Main main = script.AddComponent<Main>();
			WeaponScript weapons = script.AddComponent<WeaponScript>();
			Levels();
			Wire(main, weapons);
			Helpers();
		}

		void Hud()
		{
			buttons = Make("Buttons");
			// Each press key names the script method that the click command calls, so clicking
			// Main.PausePressed first checks PauseButton.
			Button("PauseButton", buttons, press: "Main.PausePressed");
			Button("ControlButton", buttons, press: "Main.ControlPressed");
			Button("WeaponButton", buttons, press: "WeaponScript.WeaponButton");
			carGate = Button("CarGate", active: false, press: "Main.CarGateButtonFunc");
			Button("CarRepairButton", active: false, press: "Main.RepearCarFunc");
			carControl = Make("CarControl", active: false);
			aceel = Make("Aceel", carControl, active: false);
			DriveButton("Speed", aceel);
			DriveButton("Back", aceel);
			buttonControl = Make("ButtonControl", carControl);
			DriveButton("Left", buttonControl);
			DriveButton("Right", buttonControl);
			steering = Make("Steering", carControl, active: false);
			GameObject controls = Make("ControlSelection", active: false);
			// The three control choices map as follows: StringChoice to Main.StringFunc,
			// TiltChoice to Main.TiltFunc and ButtonChoice to Main.ButtonFunc.
			foreach (string choice in new[] { "String", "Tilt", "Button" }) Button(choice + "Choice", controls, press: "Main." + choice + "Func");
			GameObject pause = Make("PauseScreen", active: false);
			Button("ResumeButton", pause, press: "Main.ResumeFunc");
			Button("RestartButton", pause, press: "Main.RestartFunc");
			Button("HomeButton", pause, press: "Main.HomeButtonFunc");
			Button("NextLevelButton", pause, press: "Main.NextLevelButttonFunc");
			GameObject objective = Make("Objective");
			Label("ObjText", objective);
			Button("ObjectiveOk", objective, press: "Main.OkButtonForObjective");
			objective2 = Make("Objective2", active: false);
			obj2Text = Label("Obj2Text", objective2);
			Button("Objective2Ok", objective2, press: "Main.OkButtonSecondObjFunc");
			joyStick = Make("JoyeStick");
			// The fire button is tied to no method; it carries the tag Fire and a FireButtonHandle
			// instead, so it is reached with the down and up commands rather than click.
			fireButton = Button("FireButton", active: false, tag: "Fire");
			fireButton.AddComponent<FireButtonHandle>();
			zoomButton = Button("ZoomButton", active: false, press: "WeaponScript.ZoomButtonFunc");
			// ZoomOutButton has no press key, so no click ever checks its state.
			Button("ZoomOutButton", active: false);
			Button("SniperButton", active: false, press: "WeaponScript.SniperButtonFunc");
			Button("BombButton", active: false, press: "StayPoint.BombFunc");
			playerHealth = Make("PlayerHealth");
			playerHealth.AddComponent<Image>();
			Make("BgHealth");
			Make("Health");
			redImage = Make("RedImage", active: false);
			bustedImage = Make("BustedImage", active: false);
			Label("TimeText");
		}

		// The drive buttons carry their tag (Speed, Left, Right, Back) as name and tag; the cars
		// are given to them once built.
		void DriveButton(string name, GameObject parent)
		{
			Button(name, parent, tag: name).AddComponent<ButtonHandle>();
		}

		void Player()
		{
			// The player is tagged Player and gets a 2-unit box collider and a Rigidbody left
			// non-kinematic, unlike the kinematic cars and characters.
			player = Make("PlayerCharacter", tag: "Player");
			player.AddComponent<Rigidbody>();
			player.Box(size: 2);
			player.AddComponent<TPSA_PlayerController>();
			player.AddComponent<TPSA_WeaponController>();
			Make("PlayerModel", player);
			Make("EscortSpot", player).transform.localPosition = new Vector3(1, 0, 0);
			Make("BombSpot", player).transform.localPosition = new Vector3(0, 0, 1);
			GameObject weapon = Make("Weapon", player, "Weapon");
			// Weapon1 to Weapon5 start hidden, each with a TPSA_PickObject whose WeaponId matches
			// its number; Wire hands them to WeaponScript as HoldWeapon in the same order.
			for (int i = 1; i <= 5; i++) Make("Weapon" + i, weapon, active: false).AddComponent<TPSA_PickObject>().WeaponId = i;
			playerHead = Make("PlayerHead", player);
			// The head sits 1.7 units above the player's origin; guards receive it as PlayerHead.
			playerHead.transform.localPosition = new Vector3(0, 1.7f, 0);
			player.AddComponent<StayPoint>();
		}

		void Cameras()
		{
			playerCam = Make("PlayerCam");
			playerCam.AddComponent<Camera>();
			playerCam.AddComponent<TPSA_PlayerCamera>();
			carCamera = Make("CarCamera", active: false);
			carCamera.AddComponent<Camera>();
			animCamera = Make("AnimCamera", active: false);
			animCamera.AddComponent<Camera>();
			GameObject mapCam = Make("MapCam", tag: "MapCam");
			mapCam.AddComponent<Camera>();
			mapCam.AddComponent<MapFollowScript>();
			// MapCamera hangs 80 units up and gets the player's transform as its CameraScript
			// target, which is why Player runs before Cameras.
			GameObject mapCamera = Make("MapCamera").At(0, 80, 0);
			mapCamera.AddComponent<Camera>();
			mapCamera.AddComponent<CameraScript>().target = player.transform;
		}

		// A player's car: children 0 (marker hidden on contact), 1 (driver, hidden while
		// boarding), 2 (where the player steps out), 3 (the seat, tagged Player), then the
		// camera pivots and the fire.
		GameObject Car(int n)
		{
			// Car1 alone starts active; all four cars stand at (4, 0, 0), the same spot as
			// Route10Car.
			GameObject car = Make("Car" + n, tag: "car", active: n == 1).At(4, 0, 0);
			// Every car gets a kinematic body, and its AudioSource and VehicleControl start
			// disabled.
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<AudioSource>().enabled = false;
			car.AddComponent<VehicleControl>().enabled = false;
			car.Box(size: 3);
			Make("Car" + n + "Marker", car);
			Make("Car" + n + "Driver", car);
			Make("Car" + n + "ExitSpot", car).transform.localPosition = new Vector3(-2, 0, 0);
			// The player as the scripts find him by tag while he drives.
			Make("Car" + n + "Seat", car, "Player");
			var hit = car.AddComponent<HitOtherCar>();
			// Pivots holds the active Pivot first and the inactive CrashPivot second; Wheels is
			// left empty.
			hit.Pivots = new[] { Make("Car" + n + "Pivot", car), Make("Car" + n + "CrashPivot", car, active: false) };
			hit.Wheels = new GameObject[0];
			hit.FireParticals = Make("Car" + n + "Fire", car, active: false);
			hit.CarControls = carControl;
			hit.BloodParticals = blood;
			// The CarParkingScript receives the shared HUD objects and the indicator array, whose
			// slots are still empty at this point.
			var parking = car.AddComponent<CarParkingScript>();
			parking.Buttons = buttons;
			parking.AnimCamera = animCamera;
			parking.CarCamera = carCamera;
			parking.accel = aceel;
			parking.steering = steering;
			parking.BustedImage = bustedImage;
			parking.CarControl = carControl;
			parking.objeScreen = objective2;
			parking.Indicator = indicator;
			parking.Obj2Text = obj2Text;
			return car;
		}

		void Wire(Main main, WeaponScript weapons)
		{
			// Main receives the ten level roots as Objectives, in level order.
			main.Objectives = levels;
			main.Cars = cars;
			main.Buttons = buttons;
			// Names such as Prisoners7, Parcel5, Person10, Bus8 and BusBlast8 belong to objects
			// under the level roots built in Levels, so Wire has to run after it.
			main.Prisonar = Object("Prisoners7");
			main.CarGate = carGate;
			main.Steering = steering;
			main.ControlButton = Object("ControlButton");
			// Main's Car and DriveCar both start as Car1, the one car that is active.
			main.Car = main.DriveCar = cars[0];
			main.Player = player;
			main.CarCamera = carCamera;
			main.Aceel = aceel;
			main.MapCamera = Object("MapCamera");
			main.ControlSelection = Object("ControlSelection");
			main.PauseScreen = Object("PauseScreen");
			main.ButtonControl = buttonControl;
			main.ZoomButton = zoomButton;
			main.CarControl = carControl;
			main.PlayerHealth = playerHealth;
			main.BgHealth = Object("BgHealth");
			main.Health = Object("Health");
			main.Objective = Object("Objective");
			main.PlayerCam = playerCam;
			main.JoyeStick = joyStick;
			main.FireButton = fireButton;
			// Pos2 and Pos3 are left at the origin, since Make gives no position of its own.
			main.Pos = new[] { Make("Pos0").At(0, 0, -20), Make("Pos1").At(4, 0, -20), Make("Pos2"), Make("Pos3"), Make("Pos4").At(60, 0, 0), Make("Pos5").At(64, 0, 0) };
			main.TimeText = Object("TimeText").GetComponent<Text>();
			main.ObjText = Object("ObjText").GetComponent<Text>();
			main.CarRepairButton = Object("CarRepairButton");

			weapons.ZoomButton = zoomButton;
			weapons.ZoomOutButton = Object("ZoomOutButton");
			weapons.FireButton = fireButton;
			weapons.SniperButton = Object("SniperButton");
			weapons.HoldWeapon = Enumerable.Range(1, 5).Select(i => Object("Weapon" + i)).ToArray();
			// The weapon the zoom button puts in hand where a level gives none.
			weapons.TestWeaponID = 5;

			// Each drive button's ButtonHandle gets the whole array of four cars.
			foreach (ButtonHandle handle in new[] { "Speed", "Back", "Left", "Right" }.Select(n => Object(n).GetComponent<ButtonHandle>()))
				handle.Cars = cars;

			var stay = player.GetComponent<StayPoint>();
			stay.Parcel = Object("Parcel5");
			// Both joystick fields of StayPoint get the same JoyeStick object.
			stay.JoyStick = stay.JoyeStick = joyStick;
			stay.ZoomButton = zoomButton;
			stay.GateButton = carGate;
			stay.Person = Object("Person10");
			stay.Bus = Object("Bus8");
			stay.BombButton = Object("BombButton");
			stay.Button = buttons;
			stay.PlayerCamera = playerCam;
			stay.AnimCamera = animCamera;
			stay.BlastArea = Object("BusBlast8");

			// Every car's CarParkingScript gets the same Prisoners7 group that Main holds as
			// Prisonar.
			foreach (GameObject car in cars) car.GetComponent<CarParkingScript>().Prisoner = Object("Prisoners7");
		}

		/// <summary>
		/// Returns the first object with exactly that name and throws InvalidOperationException
		/// when there is none, so a misspelled name stops the build; names must be unique for the
		/// intended object to be found.
		/// </summary>
		static GameObject Object(string name) { return EngineHost.Objects.First(o => o.name == name); }

		void Levels()
		{
			// Each level gets its own Point, a trigger cube of side 4 at (0, 0, 100) tagged Point;
			// for example Point5 goes under levels[4].
			for (int n = 1; n <= 10; n++) Make("Point" + n, levels[n - 1], "Point").At(0, 0, 100).Box(true, 4);
			int[] marked = { 4, 9, 5, 8, 1, 2, 3 };
			// Markers go to the levels in the listed order, so indicator[0] is Marker4 under
			// Level4, indicator[1] is Marker9 under Level9 and indicator[6] is Marker3; all start
			// hidden at (0, 0, 150).
			for (int i = 0; i < 7; i++) indicator[i] = Make("Marker" + marked[i], levels[marked[i] - 1], active: false).At(0, 0, 150);

			// Levels 1 to 3: a partner to take to the drop point, which opens once he boards.
			Partner("Partner1", 1, true);
			// Guard1 is tagged Solider and stands at (-60, 0, 0) with a solid box.
			Make("Guard1", levels[0], "Solider").At(-60, 0, 0).Box();
			Partner("Kidnap2", 2, false);
			Partner("Dealer3", 3, false);
			TrafficCar("TrafficCar3", "car2", 3);
			// Pedestrian3 is tagged Head, moves with a kinematic body and starts its Walk
			// animation at once.
			GameObject walker = Make("Pedestrian3", levels[2], "Head").At(20, 0, 20);
			walker.AddComponent<NavMeshAgent>();
			walker.AddComponent<Rigidbody>().isKinematic = true;
			walker.AddComponent<Animation>().Play("Walk");
			walker.Box();
			// Box returns the collider, so .gameObject leads back to the pole, which then gets its
			// kinematic Rigidbody.
			Make("Pole3", levels[2], "Poll").At(-20, 0, 20).Box().gameObject.AddComponent<Rigidbody>().isKinematic = true;

			// Level 4: a cube to reach, spawned enemies and a patrolling guard.
			Drop(4, levels[3]);
			Make("Cube4", levels[3], "Cube").At(30, 0, 30).Box();
			GameObject positions = Make("Positions", levels[3], "Positions");
			Make("Spawn1", positions).At(200, 0, 0);
			Make("Spawn2", positions).At(200, 0, 20);
			// Enemy is built at the scene root rather than under a level and made a prefab;
			// Spawner4 receives it as the object to create, and Spawn1 and Spawn2 sit under
			// Positions.
			GameObject enemy = Make("Enemy");
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<Animation>();
			enemy.Box();
			var ai = enemy.AddComponent<EnemyAI>();
			ai.PlayerHealth = playerHealth;
			ai.RedImage = redImage;
			EngineHost.MakePrefab(enemy);
			Make("Spawner4", levels[3]).AddComponent<CreatingPrefeb>().Enemy = enemy;
			Guard("Guard4", 4, -200);

			// Level 5: the parcel, a soldier and the police; level 6: the police, a police area and
			// traffic.
			Drop(5, levels[4]);
			Make("Parcel5", levels[4], "Parcel").At(-30, 0, 30).Box();
			// The soldier's Gunner child is stored in the police field of SoliderAI and gets its
			// Animation through that field.
			GameObject soldier = Make("Soldier5", levels[4]).At(0, 0, -200);
			soldier.Box();
			var soldierAI = soldier.AddComponent<SoliderAI>();
			soldierAI.PlayerHealth = playerHealth;
			soldierAI.RedImage = redImage;
			soldierAI.police = Make("Soldier5Gunner", soldier);
			soldierAI.police.AddComponent<Animation>();
			Make("Soldier5Legs", soldier).AddComponent<Animation>();
			Police("PoliceCar5", 5);
			Drop(6, levels[5]);
			Police("PoliceCar6", 6);
			Make("PoliceArea6", levels[5], "PoliceArea").At(100, 0, 0).Box(true, 10);
			TrafficCar("TrafficCar6", "car2", 6);

			// Level 7: the prisoners, shown once the point is reached.
			Drop(7, levels[6]);
			Make("Cube7", levels[6], "Cube").At(30, 0, 30).Box();
			// The prisoners group starts hidden; lookAt receives the group as Prisons, and Wire
			// hands the same group to Main and to every car.
			GameObject prisoners = Make("Prisoners7", levels[6], active: false);
			GameObject prisoner = Make("Prisoner7", prisoners).At(0, 0, -200);
			prisoner.Box();
			var look = prisoner.AddComponent<lookAt>();
			look.Prisons = prisoners;
			look.PlayerHealth = playerHealth;
			look.RedImage = redImage;
			look.police = Make("Prisoner7Gunner", prisoner);
			look.police.AddComponent<Animation>();
			Make("Prisoner7Legs", prisoner).AddComponent<Animation>();

			// Level 8: the cube that reveals the bus, the bus (parked facing x) with bomb, blinker,
			// blast and the area around it where the bomb is offered, a car to ram.
			Make("Cube8", levels[7], "Cube").At(30, 0, 30).Box(true);
			// Bus8 starts inactive, turned 90 degrees about y, with a kinematic body and a solid
			// 6-unit box.
			GameObject bus = Make("Bus8", levels[7], "Bus", false).At(50, 0, 50);
			bus.transform.rotation = Quaternion.Euler(0, 90, 0);
			bus.AddComponent<Rigidbody>().isKinematic = true;
			bus.Box(size: 6);
			Make("Bomb8", bus, active: false);
			GameObject blinker = Make("Blinker8", bus);
			blinker.AddComponent<BlinkerScript>().enabled = false;
			for (int i = 1; i <= 3; i++) Make("Light" + i, blinker, active: false);
			Make("Blast8", bus, active: false);
			// Bus8Area is a 12-unit trigger on the bus itself, tagged Bus, while BusBlast8 is a
			// separate, inactive 20-unit trigger at the bus's spot, placed under the level root.
			Make("Bus8Area", bus, "Bus").Box(true, 12);
			Make("BusBlast8", levels[7], "BusBlast", false).At(50, 0, 50).Box(true, 20);
			TrafficCar("MoveCar8", "MoveCar", 8);

			// Level 9: the partner to pick up, four places to reach on foot, a sniper and a guard
			// who shoots from afar.
			Partner("Partner9", 9, true);
			string[] places = { "CubeA9", "CubeB9", "CubeC9", "CubeD9" };
			// The places alternate in x and step in z: CubeA9 at (20, 0, -80), CubeB9 at (-20, 0,
			// -80), CubeC9 at (20, 0, -120) and CubeD9 at (-20, 0, -120).
			for (int i = 0; i < 4; i++) Make(places[i], levels[8], "Cube").At(i % 2 == 0 ? 20 : -20, 0, i < 2 ? -80 : -120).Box();
			GameObject sniper = Make("Sniper9", levels[8]).At(0, 0, -200);
			sniper.AddComponent<NavMeshAgent>();
			sniper.AddComponent<Animation>();
			sniper.Box();
			var sniperAI = sniper.AddComponent<Level9AI>();
			sniperAI.PlayerHealth = playerHealth;
			sniperAI.RedImage = redImage;
			sniperAI.police = Make("Sniper9Gunner", sniper);
			sniperAI.police.AddComponent<Animation>();
			Guard("Guard9", 9, 200);

			// Level 10: the AK47, the partner who runs to the car once it is taken, a car to ram.
			Make("GunAK47", levels[9], "GunAK47").At(0, 0, 30).Box(true).gameObject.AddComponent<WeaponRotation>();
			GameObject parking = ParkingArea(10);
			// Person10 starts hidden with agent speed 6; his TrafficCarScript route is Route10,
			// whose single stop Route10Car sits at (4, 0, 0), where the cars stand.
			GameObject person = Make("Person10", levels[9], active: false).At(-10, 0, 30);
			person.AddComponent<NavMeshAgent>().speed = 6;
			person.AddComponent<Rigidbody>().isKinematic = true;
			person.AddComponent<Animation>();
			person.Box(true);
			var run = person.AddComponent<TrafficCarScript>();
			run.targets = Make("Route10", levels[9]);
			Make("Route10Car", run.targets).At(4, 0, 0);
			run.ParkingArea = parking;
			run.Carcontrol = carControl;
			run.Buttons = buttons;
			run.ZoomButton = zoomButton;
			run.accel = aceel;
			run.steering = steering;
			run.Player = player;
			run.PlayerCam = playerCam;
			run.CarCam = carCamera;
			// PersionCar10 is a traffic car tagged PersionCar, built like the other traffic cars.
			TrafficCar("PersionCar10", "PersionCar", 10);
			Police("PoliceCar10", 10);
		}

		/// <summary>
		/// The area starts inactive and holds CarDrop n and a ParkingMarker, both at (0, 0, -100),
		/// so the drop trigger is live only once the area is switched on.
		/// </summary>
		GameObject ParkingArea(int n)
		{
			GameObject area = Make("ParkingArea" + n, levels[n - 1], active: false);
			Drop(n, area);
			Make("ParkingMarker" + n, area).At(0, 0, -100).AddComponent<ParkingScript>();
			return area;
		}

		/// <summary>
		/// A CarDrop is a trigger cube of side 4 at (0, 0, -100), tagged CarDrop.
		/// </summary>
		void Drop(int n, GameObject parent) { Make("CarDrop" + n, parent, "CarDrop").At(0, 0, -100).Box(true, 4); }

		// A partner who walks to the car: on levels 1 and 9 by himself once the point is reached,
		// on levels 2 and 3 once the player arrests him.
		void Partner(string name, int n, bool walksByHimself)
		{
			// Each partner is tagged Char and stands at (10, 0, 100), next to the level's Point at
			// (0, 0, 100); his Gun starts hidden and his Cuffs shown.
			GameObject partner = Make(name, levels[n - 1], "Char").At(10, 0, 100);
			partner.AddComponent<NavMeshAgent>();
			partner.AddComponent<Rigidbody>().isKinematic = true;
			partner.AddComponent<Animation>();
			partner.Box();
			Make(name + "Gun", partner, active: false);
			Make(name + "Cuffs", partner);
			var walk = partner.AddComponent<CharacterMoveTowordCar>();
			// walksByHimself only decides whether CharacterMoveTowordCar starts enabled; the
			// script is added either way, together with the parking area made here.
			walk.enabled = walksByHimself;
			walk.ParkingArea = ParkingArea(n);
			walk.Carcontrol = carControl;
			walk.Buttons = buttons;
			walk.FireButton = fireButton;
			walk.ZoomButton = zoomButton;
			walk.accel = aceel;
			walk.steering = steering;
			walk.Player = player;
			walk.PlayerCam = playerCam;
			walk.CarCam = carCamera;
		}

		// A car that drives its route: children 0 and 1, and 2 holding the parts that fly off.
		void TrafficCar(string name, string tag, int n)
		{
			// Every traffic car starts at (-40, 0, 0) with agent speed 8; with its three stops it
			// marks the four corners of a 40-unit square. The Route object goes under the level
			// root, not under the car.
			GameObject car = Make(name, levels[n - 1], tag).At(-40, 0, 0);
			car.AddComponent<NavMeshAgent>().speed = 8;
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.Box(size: 3);
			Make(name + "Body", car);
			Make(name + "Smoke", car, active: false);
			GameObject parts = Make(name + "Parts", car);
			// Four wheels, each with a WheelRotationScript, go under the Parts child.
			for (int i = 1; i <= 4; i++) Make(name + "Wheel" + i, parts).AddComponent<WheelRotationScript>();
			var drive = car.AddComponent<TrafficCarScript>();
			drive.targets = Make(name + "Route", levels[n - 1]);
			Make(name + "Stop1", drive.targets).At(-40, 0, 40);
			Make(name + "Stop2", drive.targets).At(-80, 0, 40);
			Make(name + "Stop3", drive.targets).At(-80, 0, 0);
		}

		void Police(string name, int n)
		{
			// Police cars start at (0, 0, -60) with agent speed 10, and NavmeshScript is given the
			// same agent that was added here.
			GameObject police = Make(name, levels[n - 1]).At(0, 0, -60);
			var agent = police.AddComponent<NavMeshAgent>();
			agent.speed = 10;
			police.AddComponent<Rigidbody>().isKinematic = true;
			police.Box(size: 3);
			var chase = police.AddComponent<NavmeshScript>();
			chase.mNavMeshAgent = agent;
			chase.CarControl = carControl;
			chase.BustedImage = bustedImage;
		}

		// A guard on a patrol: waypoints, a detector child and a health bar that faces the player.
		void Guard(string name, int n, float z)
		{
			// The guard and its two stops share one z value, with the stops at x = 20 and x = -20;
			// Guard4 patrols at z = -200 and Guard9 at z = 200. The path object sits beside the
			// guard under the level root.
			GameObject guard = Make(name, levels[n - 1]).At(0, 0, z);
			guard.AddComponent<Animation>();
			guard.Box();
			GameObject path = Make(name + "Path", levels[n - 1]);
			Make(name + "Stop1", path).At(20, 0, z);
			Make(name + "Stop2", path).At(-20, 0, z);
			var patrol = guard.AddComponent<AIGaldelor>();
			patrol.PathParent = path.transform;
			// The NavMeshAgent is added here and handed to AIGaldelor as AIPlayer in the same
			// step.
			patrol.AIPlayer = guard.AddComponent<NavMeshAgent>();
			patrol.PlayerHead = playerHead;
			Make(name + "Eye", guard).AddComponent<EnemyDetect>();
			Make(name + "HealthBar", guard).AddComponent<lookAtHealth>();
		}

		// The arrow, the map marker, the fade, the line-of-sight indicator and an ID holder.
		void Helpers()
		{
			GameObject arrow = Make("Arrow");
			// ArrowLook gets one target transform per level, in level order, from Point1 to
			// GunAK47.
			arrow.AddComponent<ArrowLook>().CarPostion = new[] { "Point1", "CarDrop1", "CarDrop3", "Cube4", "Parcel5", "CarDrop6", "Prisoner7", "Bus8", "CarDrop9", "GunAK47" }
				.Select(n => Object(n).transform).ToArray();
			arrow.AddComponent<PlayerArrowOff>();
			Make("Level8Arrow").AddComponent<Level8ArrowOff>();
			Make("MapMarker").At(0, 0, 100).AddComponent<destinationScript>();
			GameObject fading = Make("FadingImage");
			fading.AddComponent<Image>();
			// FadeMenu gets FadingImage, the object carrying the Image.
			Make("FadeMenu").AddComponent<FaddingMenu>().FadingImage = fading;
			// The wall at (0, 1, -40) sits on the line between RayCaster at z = -30 and RayTarget
			// at z = -50, and its 4-unit box spans z = -42 to -38.
			Make("Wall").At(0, 1, -40).Box(size: 4);
			GameObject ray = Make("RayCaster").At(0, 1, -30);
			var cast = ray.AddComponent<raycastscript>();
			cast.target = Make("RayTarget").At(0, 1, -50).transform;
			cast.indicator = Make("RayIndicator");
			Make("IDHolder").AddComponent<IDScript>();
		}
	}
}
