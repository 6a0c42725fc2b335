// The game's scenes, built in code in the build order of shared/scenes.md, with every script on
// the object where it belongs and wired by the names, tags and children the scripts look up.
// Blank objects stand for art.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	/// <summary>
	/// Each scene is registered as a build function under its name; Make, At, Label, Button and Box
	/// are the helpers shared by every scene builder, GamePlayScene included.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Index 0, Splash, is the scene that StartGame loads.
		/// </summary>
		public static readonly string[] BuildOrder = { "Splash", "MainMenuScene", "CarSelection", "LevelSelection", "GamePlay", "ObjectiveFail", "ObjectiveSuccess" };

		// The button a player taps for a script's method (Script.Method), tied as each scene is built.
		public static readonly Dictionary<string, GameObject> Presses = new Dictionary<string, GameObject>();
		/// <summary>
		/// Forms the LevelSelection method names: for example, button 3 presses
		/// LevelSelection.LevelThree.
		/// </summary>
		public static readonly string[] LevelNames = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

		public static void Register()
		{
			// Once Splash has an index, every scene counts as registered and nothing is added
			// again.
			if (EngineHost.SceneIndex(BuildOrder[0]) >= 0) return;
			EngineHost.RegisterScene("Splash", () => Make("Splash").AddComponent<SplashScript>());
			EngineHost.RegisterScene("MainMenuScene", MainMenu);
			EngineHost.RegisterScene("CarSelection", CarSelection);
			EngineHost.RegisterScene("LevelSelection", LevelSelection);
			EngineHost.RegisterScene("GamePlay", () => new GamePlayScene().Build());
			EngineHost.RegisterScene("ObjectiveFail", ResultScreen);
			EngineHost.RegisterScene("ObjectiveSuccess", ResultScreen);
		}

		/// <summary>
		/// The tag is set first, then the parent with local values kept (worldPositionStays false),
		/// and activity last.
		/// </summary>
		internal static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
		{
			var go = new GameObject(name);
			if (tag != null) go.tag = tag;
			if (parent != null) go.transform.SetParent(parent.transform, false);
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// Sets the world position, not the local one, even for children, and returns the object so
		/// calls can be chained.
		/// </summary>
		internal static GameObject At(this GameObject go, float x, float y, float z)
		{
			go.transform.position = new Vector3(x, y, z);
			return go;
		}

		internal static Text Label(string name, GameObject parent = null, string text = "")
		{
			Text label = Make(name, parent).AddComponent<Text>();
			label.text = text;
			return label;
		}

		internal static GameObject Button(string name, GameObject parent = null, bool active = true, string tag = null, string press = null)
		{
			GameObject go = Make(name, parent, tag, active);
			go.AddComponent<Button>();
			// A later button with the same press key replaces the earlier entry, so after a scene
			// is built again its new button is the one checked.
			if (press != null) Presses[press] = go;
			return go;
		}

		/// <summary>
		/// Makes a cube collider whose sides all equal size; it returns the collider, not the
		/// object.
		/// </summary>
		internal static BoxCollider Box(this GameObject go, bool trigger = false, float size = 1)
		{
			var box = go.AddComponent<BoxCollider>();
			box.isTrigger = trigger;
			box.size = new Vector3(size, size, size);
			return box;
		}

		// The camera every scene but Splash has, with the music and click sound.
		internal static GameObject MainCamera()
		{
			GameObject cam = Make("Main Camera");
			cam.AddComponent<Camera>();
			var audio = cam.AddComponent<AudioScript>();
			audio.bgMusic = new AudioClip { name = "Music", length = 60 };
			audio.buttonClick = new AudioClip { name = "Click", length = 0.2f };
			return cam;
		}

		static void MainMenu()
		{
			MainCamera();
			Make("MainMenu").AddComponent<MainMenuScript>().LoadingScene = Make("LoadingScene", active: false);
		}

		static void CarSelection()
		{
			MainCamera();
			var garage = Make("Garage").AddComponent<AnimalSelection>();
			garage.CreditText = Label("CreditText");
			garage.BackwardBtn = Button("BackwardBtn", press: "AnimalSelection.BackwardPressed");
			garage.FarwardBtn = Button("FarwardBtn", press: "AnimalSelection.FarwardPressed");
			garage.Loading = Make("Loading", active: false);
			garage.Select = Button("Select", press: "AnimalSelection.SelectButton");
			garage.BuyButton = Button("BuyButton", press: "AnimalSelection.BuyButtonFunc");
			// Only GarageCar1 starts shown.
			garage.Cars = Enumerable.Range(1, 4).Select(i => Make("GarageCar" + i, active: i == 1)).ToArray();
			int[] prices = { 4000, 6000, 10000 };
			// The prices 4000, 6000 and 10000 go to CarPrice2, CarPrice3 and CarPrice4, and all
			// three labels start hidden.
			garage.CarPrice = Enumerable.Range(0, 3).Select(i => Label("CarPrice" + (i + 2), text: prices[i].ToString()).gameObject).ToArray();
			foreach (GameObject price in garage.CarPrice) price.SetActive(false);
		}

		static void LevelSelection()
		{
			MainCamera();
			var menu = Make("LevelMenu").AddComponent<LevelSelection>();
			menu.LevelButtons = Enumerable.Range(1, 10).Select(i => Button("Level" + i + "Button", press: "LevelSelection.Level" + LevelNames[i - 1])).ToArray();
			menu.Locks = Enumerable.Range(1, 10).Select(i => Make("Lock" + i)).ToArray();
			menu.loadingIMG = Make("LoadingImage", active: false);
		}

		static void ResultScreen()
		{
			MainCamera();
			// ObjectiveFail and ObjectiveSuccess are built the same way, both with an
			// ObjectiveFail script.
			Make("ResultScreen").AddComponent<ObjectiveFail>().Loading = Make("Loading", active: false);
		}
	}
}
