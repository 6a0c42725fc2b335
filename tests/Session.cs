using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// A new player's game, driven through the host's command runner as typed commands.
	public class Session
	{
		readonly StringWriter output = new StringWriter();
		readonly CommandRunner runner;

		public Session()
		{
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			StaticVariables.reset();
			StaticVariables.LevelCount = 0;
			StaticVariables.AnimalD = 1;
			StaticVariables.check1 = StaticVariables.check2 = StaticVariables.check3 = false;
			runner = new CommandRunner(output);
			runner.StartGame();
		}

		// Runs the commands and returns what they printed.
		public string Do(params string[] lines)
		{
			int start = output.GetStringBuilder().Length;
			foreach (string line in lines) runner.Run(line);
			return output.ToString().Substring(start);
		}

		public string Output { get { return output.ToString(); } }

		public static GameObject Get(string name) { return EngineHost.Objects.First(o => o.name == name); }

		public static T Get<T>(string name) where T : class { return Get(name).GetComponent<T>(); }

		// From the splash through the menus into a level, its objective panel closed.
		public static Session AtLevel(int level, bool closePanel = true)
		{
			var s = new Session();
			PlayerPrefs.SetInt("UnlockedLevels", level);
			s.Do("wait 2.5", "click MainMenuScript.PlayButton", "wait 0.1", "click AnimalSelection.SelectButton", "wait 0.1",
				"click LevelSelection.Level" + Scenes.LevelNames[level - 1], "wait 0.1");
			if (closePanel) s.Do("click Main.OkButtonForObjective", "wait 0.1");
			return s;
		}

		// Walks to the active car and gets in.
		public string Board(string car = "Car1")
		{
			return Do("stay PlayerCharacter " + car, "wait 0.1", "click Main.CarGateButtonFunc", "wait 0.1");
		}
	}
}
